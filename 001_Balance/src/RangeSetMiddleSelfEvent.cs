
// Устанавливает дистанцию среднего боя
[InspectorName("Range/Set Range to Middle (self)")]
public class RangeSetMiddleSelfEvent : StatChangeEvent<RangeSetMiddleSelfEvent>
{	
}
