
// Эффект замедляющей заморозки
[InspectorName("Negative/Slowing Freeze (Once)")]
public class ApplySlowingFreezeOnceEvent : StatChangeEventTemporary<ApplySlowingFreezeOnceEvent>
{	
}
