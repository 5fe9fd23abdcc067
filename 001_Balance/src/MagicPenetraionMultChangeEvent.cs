/// <summary>
/// Temporary stat buff event whose type property fixes the affected stat to MagicPenetration.
/// </summary>
[InspectorName("Stat buffs/Mult/Magic Penetration")]
public class MagicPenetraionMultChangeEvent : StatChangeEventTemporary<MagicPenetraionMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public MagicPenetraionMultChangeEvent()
    {
    }

    public Balance.StatType type
    {
        get { return Balance.StatType.MagicPenetration; }
    }
}
