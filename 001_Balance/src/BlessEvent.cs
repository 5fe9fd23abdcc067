/*
 * Bless buff as a temporary stat change; the class adds no members.
 */
using Balance;

[InspectorName("Positive/Bless")]
public class BlessEvent : StatChangeEventTemporary<BlessEvent>
{
   
}
