
// Перемещает карту на первую линию
[InspectorName("Move/Force Move To First Line")]
public class MoveCardForcedToFirstLineEvent : StatChangeEvent<MoveCardForcedToFirstLineEvent>
{
}
