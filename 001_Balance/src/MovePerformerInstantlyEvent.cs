
// Инстантно перемещает исполнителя скилла на назначенное место
[InspectorName("Move/Instantly Move Performer")]
public class MovePerformerInstantlyEvent : StatChangeEvent<MovePerformerInstantlyEvent>
{
}
