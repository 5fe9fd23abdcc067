/// <summary>
/// Base for tutorial condition handlers; it holds the condition data, and Completed invokes
/// onCompleted when it is set.
/// </summary>
public abstract class TutorialBattleConditionActivator<T> : BattleEventHandler where T : Balance.TutorialActions.IBattleCondition
{
    public virtual void Completed()
    {
        if (onCompleted != null)
            onCompleted();
    }

    public System.Action onCompleted;
    public T condition;
}
