/*
 * Compares a hero card before and after a rank-up: the before side is the card with the same
 * NetworkId in the "default" profile snapshot, and the after side is the card passed in.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class HeroRankUpWindow : ControlModal
{
    [SerializeField]
    CardIconButton before;

    [SerializeField]
    CardIconButton after;

    [SerializeField]
    Text maxHpBefore;
    [SerializeField]
    Text maxHpAfter;

    [SerializeField]
    Text powerBefore;
    [SerializeField]
    Text powerAfter;

    [SerializeField]
    SkillInfoControl skill;

    public void Init(NetworkProtocol.Cards.CardInstance card)
    {
        var profile = R.profile.GetSnapshot("default");
        var beforeCard = profile.Deck.GetCard(card.NetworkId);

        before.Init(beforeCard, null);
        maxHpBefore.text = beforeCard.statsMain.maxHp.ToString();
        powerBefore.text = beforeCard.statsMain.power.ToString();

        after.Init(card, null);
        maxHpAfter.text = card.statsMain.maxHp.ToString();
        powerAfter.text = card.statsMain.power.ToString();

        // Shows a skill only when more skills have Level above 0 than before, and then the last of
        // them; otherwise the panel is hidden.
        if(beforeCard.Skills.FindAll(x => x.Level > 0).Count < card.Skills.FindAll(x => x.Level > 0).Count)
        {
            skill.Init(card, card.Skills.FindAll(x => x.Level > 0).Last(), false);
        }
        else
        {
            skill.SetActive(false);
        }
    }
}
