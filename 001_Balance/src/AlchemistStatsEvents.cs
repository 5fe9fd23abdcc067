/*
 * Declares two alchemist potion stat-change events that can be picked in the inspector; the random
 * potion event carries its own settable tick count.
 */
using Balance;
using static Balance.GameSettings;

[InspectorName("Heroes/Alchemist/Shield Potion")]
public class AlchemistShieldPotionActivation : StatChangeEventTemporary<AlchemistShieldPotionActivation> {
}

[InspectorName("Heroes/Alchemist/Random Potion")]
public class AlchemistRandomPotionActivation : StatChangeEventExtended<AlchemistRandomPotionActivation>, IStatChangeEventTemporary {
    public int ticks { get; set; }
}
