/*
 * Cheat component whose patron roll entry only writes an error to the log.
 */
using Balance;

public class InjectBattleEventCheat : CheatComponent
{
    public void PatronRollEvent(int type)
    {
        Log.e("InjectBattleEventCheat.PatronRollEvent not implemented");
    }
}
