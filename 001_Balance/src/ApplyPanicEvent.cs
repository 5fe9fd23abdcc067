using Balance.GameSettings.ClientServerCommon;
using Balance.GameSettings.VisualSettings;

// Эффект паники
[InspectorName("Negative/Panic")]
public class ApplyPanicEvent : StatChangeEventTemporary<ApplyPanicEvent>
{
}
