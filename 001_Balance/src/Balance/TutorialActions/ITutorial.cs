/*
 * Tutorial contracts: a container exposes nested sub-actions, and a battle field exposes its
 * simulator, context and current wave, and can pause and resume the simulator.
 */
using System.Collections;
namespace Balance.TutorialActions
{
    public interface ITutorialActionsContainer
    {
        System.Collections.Generic.IEnumerable<TutorialActionBase> subActions { get; } 
    }
    public interface ITutorialBattleField
    {
        BattleSimulator battleSimulator { get; }
        BattleSimContext battleSimContext { get; }
        int currentWave { get; }
        void PauseSimulator();
        void ResumeSimulator();
    }
}
