
// Отбрасывает карту
[InspectorName("Move/Push from target")]
public class PushFromTargetEvent : StatChangeEvent<PushFromTargetEvent>
{
}
