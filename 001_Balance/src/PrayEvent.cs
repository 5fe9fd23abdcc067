/*
 * Pray animation event with ignoreValue true; its editor label pairs it with Bless.
 */
using Assets.Sources.Battles.Events;
using Balance;

[InspectorName("Positive/Pray Animation (Use with Bless event)")]
public class PrayEvent: StatChangeEventTemporary<PrayEvent>
{
    public override bool ignoreValue => true;
}
