
// Эффект замедляющей заморозки
[InspectorName("Negative/SlowingFreeze")]
public class ApplySlowingFreezeEvent : StatChangeEventTemporary<ApplySlowingFreezeEvent>
{	
}
