/*
 * Final death event naming target and performer, with a numeric death type, an instant flag and
 * the damage type.
 */
using Balance;
using static Balance.GameSettings;
using static Balance.GameSettings.VisualSettings;

// итоговое событие "опредленный тип смерти"
public class DeathEvent : BattleEvent<DeathEvent>
{
    public CardId targetCardId;

    public CardId performerCardId;

    public int     deathType;

    public bool    instant;

    public DamageType damageType;
}
