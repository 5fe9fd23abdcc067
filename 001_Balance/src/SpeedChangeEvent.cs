
// Увеличивает скорость (Fast attack)
[InspectorName("Move/Speed change")]
public class SpeedChangeEvent : StatChangeEventTemporary<SpeedChangeEvent>
{	
}
