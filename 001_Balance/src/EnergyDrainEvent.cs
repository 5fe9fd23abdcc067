
// Очки Атаки - отнимает указаное количество энергии у цели
[InspectorName("Negative/Energy Drain")]
public class EnergyDrainEvent : StatChangeEvent<EnergyDrainEvent>
{
}
