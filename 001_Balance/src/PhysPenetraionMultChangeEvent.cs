/// <summary>
/// Temporary stat buff event whose type property fixes the affected stat to PhysPenetration.
/// </summary>
[InspectorName("Stat buffs/Mult/Phys Penetration")]
public class PhysPenetraionMultChangeEvent : StatChangeEventTemporary<PhysPenetraionMultChangeEvent>, IStatChangeEvent, IStatChangeEventTemporary, IStatBuff
{
    public PhysPenetraionMultChangeEvent()
    {
    }

    public Balance.StatType type
    {
        get { return Balance.StatType.PhysPenetration; }
    }
}
