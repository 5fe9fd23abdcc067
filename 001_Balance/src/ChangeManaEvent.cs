/*
 * Energy gain through a temporary stat change; the class adds no members.
 */
using Balance;


[InspectorName("Positive/Add energy")]
public class ChangeManaEvent : StatChangeEventTemporary<ChangeManaEvent>
{
   
}
