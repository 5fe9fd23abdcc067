using UnityEngine;

// SimContext is the base class that holds global simulation state. System-specific simulation contexts
// are expected to derive from this base class.
public abstract class SimContext {
    /// <summary>
    /// A timescale of 1 means scaled ticks equal real ticks until a subclass changes it.
    /// </summary>
    public SimContext() {
        timescale = 1;
    }

    public int unscaledDeltaTicks { get; private set; }
    public int deltaTicks { get; private set; }
    public int tick { get; private set; }
    public int scaledTick { get; private set; }
    public double timescale { get; protected set; }

    public virtual void Tick(int unscaledDeltaTicks) {
        // Truncates, e.g. 3 ticks at timescale 0.5 gives 1, so the scaled tick can fall behind.
        deltaTicks = (int)(unscaledDeltaTicks*timescale);
        this.unscaledDeltaTicks = unscaledDeltaTicks;
        // tick counts unscaled time; scaledTick adds only the truncated scaled deltas.
        tick += unscaledDeltaTicks;
        scaledTick += deltaTicks;
    }
}
