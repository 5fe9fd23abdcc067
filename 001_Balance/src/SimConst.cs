/// <summary>
/// One second expressed as 1000 simulation time units.
/// </summary>
public static class SimConst
{
    public const int kOneSecond = 1000;
}
