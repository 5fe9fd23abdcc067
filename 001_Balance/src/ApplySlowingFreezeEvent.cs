using Balance.GameSettings.ClientServerCommon;

// Эффект замедляющей заморозки
[InspectorName("Negative/SlowingFreeze")]
public class ApplySlowingFreezeEvent : StatChangeEventTemporary<ApplySlowingFreezeEvent>
{	
}
