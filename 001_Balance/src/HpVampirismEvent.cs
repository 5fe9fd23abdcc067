
// Отнимает указаное количество хп
[InspectorName("Negative/Hp vampirism")]
public class HpVampirismEvent : StatChangeEvent<HpVampirismEvent>
{
}
