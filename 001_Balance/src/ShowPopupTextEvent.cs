using Balance;
using static Balance.GameSettings;

/// <summary>
/// ISimEvent, Shows some popup numbers on battle map
/// </summary>
public class ShowPopupTextEvent : BattleEvent<ShowPopupTextEvent>
{
    /// <summary>
    /// Card over which the popup appears.
    /// </summary>
    public CardId targetCardId;
    /// <summary>
    /// Text to show.
    /// </summary>
    public string text;
    /// <summary>
    /// Number to show with the text.
    /// </summary>
    public double value;
    /// <summary>
    /// Popup style, chosen with the damage type extension.
    /// </summary>
    public Balance.GameSettings.VisualSettings.BattleTextType textType;

    // задержка вывода сообщения (Time.Time+dt)
    public float delay;
}
