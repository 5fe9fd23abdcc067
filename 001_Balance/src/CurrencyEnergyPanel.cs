/*
 * Shows the player's currency and energy. On enable it fills the view from the current profile,
 * then follows profile updates from the session controller until disabled. Buy buttons route to
 * GameGoTo, while cheat buttons grant fixed amounts and act only when cheats are enabled.
 */
using UnityEngine;
using NetworkProtocol;
using NetworkProtocol.Server;
using UnityEngine.UI;
using SocialNetworks;
using Balance;
using UnityEngine.EventSystems;

public class CurrencyEnergyPanel : MonoBehaviour
{
    [SerializeField]
    protected CurrencyView money;
    [SerializeField]
    protected Text energy;

    private void OnEnable()
    {
        // Filled before subscribing, so the panel is correct even if no update arrives. With no
        // session controller the subscription is skipped and the display stays static.
        OnProfileUpdated(R.profile);

        if (R.sessionController)
        {
            R.sessionController.onProfileUpdated += OnProfileUpdated;
        }
    }

    private void OnDisable()
    {
        // Mirrors the subscription in OnEnable, so a disabled panel gets no callbacks.
        if (R.sessionController)
        {
            R.sessionController.onProfileUpdated -= OnProfileUpdated;
        }
    }

    private void OnProfileUpdated(PlayerProfile player)
    {
        money.currency = player.Wallet[CurrencyType.Coins];
        money.currency = player.Wallet[CurrencyType.Crystals];
        // Shown as current over maximum, e.g. 45 of 120 gives "45/120".
        energy.text = string.Format("{0}/{1}", player.Energy.Value, player.Energy.MaxEnergy);
    }

    public void OnEnergyMouseDown(BaseEventData eventData)
    {
        Log.i("Time until refill: {0}", R.profile.Energy.TimeUntilNextRefill);
    }

    public void OnAddEnegry()
    {
        SingletonComponent<GameGoTo>.Instance.AddEnegry();
    }

    public void OnAddEnegryCheat()
    {
        if (CheatManager.Enabled)
        {
            R.services.cheatService.AddEnegry(10);
        }
    }

    public void OnAddCoins()
    {
        SingletonComponent<GameGoTo>.Instance.AddCoins();
    }

    public void OnAddCoinsCheat()
    {
        if (CheatManager.Enabled)
        {
            R.services.cheatService.AddCoins(20000);
        }
    }

    public void OnAddCrystals()
    {
        SingletonComponent<GameGoTo>.Instance.AddCrystals();
    }

    public void OnAddCrystalsCheat()
    {
        if (CheatManager.Enabled)
        {
            R.services.cheatService.AddCrystals(200);
        }
    }
}
