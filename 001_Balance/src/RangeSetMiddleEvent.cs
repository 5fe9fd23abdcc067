
// Устанавливает дистанцию среднего боя
[InspectorName("Range/Set Range to Middle")]
public class RangeSetMiddleEvent : StatChangeEvent<RangeSetMiddleEvent>
{	
}
