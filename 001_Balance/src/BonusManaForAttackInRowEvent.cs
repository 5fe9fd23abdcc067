/*
 * Mana bonus for consecutive attacks, as a plain, non-temporary stat change.
 */
using Balance;

[InspectorName("Positive/Bonus mana for attack in a row")]
public class BonusManaForAttackInRowEvent: StatChangeEvent<BonusManaForAttackInRowEvent>
{   
}
