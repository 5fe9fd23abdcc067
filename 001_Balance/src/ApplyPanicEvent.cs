using static Balance.GameSettings.VisualSettings;

// Эффект паники
[InspectorName("Negative/Panic")]
public class ApplyPanicEvent : StatChangeEventTemporary<ApplyPanicEvent>
{
}
