/*
 * Shows how many soul gems a hero card has against how many it needs next, and which sources can
 * supply more. Either Init overload stores the card, with or without an owned instance, then calls
 * Refresh, which fills the name, icon, progress bar and text and shows the source controls.
 * Refresh runs again on focus and after the debug gem grant, so the counts follow inventory
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol;
using Balance;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;

public class HeroSoulgemWindow : ControlModal {
    [SerializeField]
    protected Text cardName;
    [SerializeField]
    protected Text soulGems;
    [SerializeField]
    protected Slider soulGemSlider;
    [SerializeField]
    protected Image icon;
    [SerializeField]
    protected GameObject emptyText;
    [SerializeField]
    protected WhereToFindItemInfoControl soulgemCampaign;
    [SerializeField]
    protected StoreBuySoulgemControl soulgemStore;

    [SerializeField]
    protected ChestBuySoulgemControl soulgemChest;


    CardInstance cardInstance;
    Card card;

    public void Init(CardInstance cardInstance) {
        this.cardInstance = cardInstance;
        this.card = cardInstance.card;
        Refresh();
    }

    public void Init(Card card) {
        this.card = card;
        Refresh();
    }

    override protected void OnFocus()
    {
        base.OnFocus();
        Refresh();
    }

    public void Refresh() {
        CardViewDetail detail = card.detail;
        cardName.text = card.Caption;
        icon.sprite = detail.icon;

        // The Max(1, ...) keeps the divisor used for the slider from being zero.
        int needAmount = Mathf.Max(1, B.gameSettings.itemSettings.GetSoulGemsForCreateHero(card.baseStars));

        if (cardInstance != null) {
            // For an owned hero the evolve table is indexed by current stars, clamped to
            // maxCardStars - 1 so a max-star hero stays in range.
            needAmount = Mathf.Max(1, B.gameSettings.itemSettings.soulGemsForEvolveHeroByStars[Mathf.Min(cardInstance.Stars, B.cardSettings.maxCardStars - 1)]);
        }

        if (cardInstance != null && cardInstance.Stars == B.cardSettings.maxCardStars) {
            needAmount = Mathf.Max(1, B.gameSettings.itemSettings.soulGemsForEvolveHeroByStars[B.cardSettings.maxCardStars - 1]);

            // A max-star hero needs no more gems, so the bar is shown full.
            soulGemSlider.value = 1;

            soulGems.text = LC.T("max_souls_gems");
        }
        else {
            var amount = 0;
            ItemInstance item = R.profile.Inventory[card];
            if (item != null)
                amount = item.Amount;

            // For example, 3 gems owned against 10 needed gives 0.3 and the text "3/10".
            soulGemSlider.value = (float)amount / (float)needAmount;

            soulGems.text = string.Format("{0}/{1}", amount, needAmount);
        }

        // The campaign control reports a count of matching elite levels, and the store and chest
        // controls report a bool; the empty text shows only when none of them has anything to
        // offer.
        var visible = 0 != soulgemCampaign.Init(
            (CampaignLevel l) => {
                var pl = l as EliteCampaignLevel;
                return pl != null && pl.soulGem != null && card == pl.soulGem.card;
            }, () => {});

        var soulItem = B.itemSettings.GetSoulItem(card);
        visible |= soulgemStore.Init(soulItem);
        visible |= soulgemChest.Init(soulItem);
        emptyText.SetActive(!visible);
    }

    public void OnOpenShop() {
        LogModule<LogModuleConfigs.UISystem>.e("TODO");
    }

    public void OnGetSoulGem() {
		// Grants 5 soul gems through the cheat service and redraws.
		R.services.cheatService.AddSoulGem(card.name, 5);
        Refresh();
    }
}
