
// Взрыв с аое уроном и самоуничтожением
[InspectorName("Self/[EggsOfFate] Spider Explosion")]
public class SpiderAoeExplosionSuicideEvent : StatChangeEvent<SpiderAoeExplosionSuicideEvent>
{
}
