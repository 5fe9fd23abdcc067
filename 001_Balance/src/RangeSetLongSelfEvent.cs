
// Устанавливает дистанцию дальнего боя
[InspectorName("Range/Set Range to Long (self)")]
public class RangeSetLongSelfEvent : StatChangeEvent<RangeSetLongSelfEvent>
{	
}
