/// <summary>
/// Изменение множителя 
/// </summary>
[InspectorName("Stat buffs/Mult/MaxHp")]
public class MaxHpMultChangeEvent : StatChangeEventTemporary<MaxHpMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    /// <summary>
    /// Temporary stat buff event whose type property fixes the affected stat to MaxHp.
    /// </summary>
    public MaxHpMultChangeEvent()
    {
    }

    public Balance.StatType type
    {
        get { return Balance.StatType.MaxHp; } 
    }
}
