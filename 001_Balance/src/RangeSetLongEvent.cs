
// Устанавливает дистанцию дальнего боя
[InspectorName("Range/Set Range to Long")]
public class RangeSetLongEvent : StatChangeEvent<RangeSetLongEvent>
{	
}
