/// <summary>
/// <para>ISimEvent</para>
/// <para>Dealing damage or healing on the SimulationContext</para>
/// <para>Set attacker and target, and set damage values</para>
/// </summary>
public class AttackEvent : BattleEvent<AttackEvent>
{
    /// <summary>
    /// Monsters carry their damage here as a number, while heroes take it from their current stat
    /// values.
    /// </summary>
    public CardId attackerCardId;
    public CardId targetCardId;

    // урон
    // на монстрах значения указываются тут же (в виде числа)
    // а на героях устанавливаются через статы текущим значением
    public double physicalAttack; // используется
    /// <summary>
    /// Both physical and magic parts are used, and either may be zero.
    /// </summary>
    public double magicAttack; // используется

    // активные скиллы задают время анимации и иногда стартовый кулдаун
    // для них можно самостоятельно задать этот тайминг
    // это время выполнения соответствующей анимации
    public int ticks;

    // на какое время снаряд засчитается атакой
    // если он не попал (или попал позже, чем истечет это время)
    // (чтобы не висели старые объекты)
    public int projectileLifetimeTicks;
}
