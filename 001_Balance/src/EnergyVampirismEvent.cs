
// Олтает указаное количество энергии от цели
[InspectorName("Negative/Energy vampirism")]
public class EnergyVampirismEvent : StatChangeEvent<EnergyVampirismEvent>
{
}
