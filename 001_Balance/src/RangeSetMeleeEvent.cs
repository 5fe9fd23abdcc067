
// Устанавливает дистанцию ближнего боя
[InspectorName("Range/Set Range to Melee")]
public class RangeSetMeleeEvent : StatChangeEvent<RangeSetMeleeEvent>
{	
}
