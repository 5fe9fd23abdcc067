/// <summary>
/// Stat change contracts. A change names performer and target cards and carries a value with
/// physical and magic flags. A temporary change adds a tick count, and an extended change adds a
/// value array. A buff combines the basic and temporary changes with a stat type.
/// </summary>
public interface IStatBuff: IStatChangeEvent, IStatChangeEventTemporary
{
    Balance.StatType type
    {
        get;
    }
}

public interface IStatChangeEvent
{
    CardId performerCardId { get; set; }
    CardId targetCardId { get; set; }

    double value { get; set; }
    bool phys { get; set; }
    bool magic { get; set; }

    /// <summary>
    /// This flag is read-only, unlike the other members.
    /// </summary>
    bool ignoreValue { get; }
}

public interface IStatChangeEventExtended
{
    double[] values
    {
        get;
        set;
    }
}

public interface IStatChangeEventTemporary
{
    int ticks {get; set;}
}
