/*
 * A scene singleton that holds a reference to the game settings balance object. It captures the
 * instance on awake, and Reset reads GameSettings.Instance again to pick up a replaced instance.
 */
using UnityEngine;
using NetworkProtocol;

public class GameBalanceSingletones : SingletonComponent<GameBalanceSingletones>
{
    #region Properties

    public Balance.GameSettings GameSettings { get; private set; }

    #endregion Properties

    #region Methods

    //  MonoBehaviour's methods -------------------------------------------------

    protected override void AwakeSingleton()
    {
        Reset();
    }

    //  Methods -----------------------------------------------------------------

    public void Reset()
    {
        GameSettings = Balance.GameSettings.Instance;
    }

    #endregion Methods
}
