
// Перемещает карту на линию дальнего боя
[InspectorName("Move/Force Move To Range Line")]
public class MoveCardForcedToRangeLineEvent : StatChangeEvent<MoveCardForcedToRangeLineEvent>
{
}
