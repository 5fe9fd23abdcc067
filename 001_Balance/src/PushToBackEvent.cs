
// Отбрасывает карту
[InspectorName("Move/Push to back")]
public class PushToBackEvent : StatChangeEventExtended<PushToBackEvent>
{	
}
