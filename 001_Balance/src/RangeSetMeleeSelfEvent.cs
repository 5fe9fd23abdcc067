
// Устанавливает дистанцию ближнего боя
[InspectorName("Range/Set Range to Melee (self)")]
public class RangeSetMeleeSelfEvent : StatChangeEvent<RangeSetMeleeSelfEvent>
{	
}
