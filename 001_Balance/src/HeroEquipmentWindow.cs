/*
 * Makes one equipment control clone per equipment set of the card, then hides the template. Each
 * clone gets a rank icon by its index, clamped to the icon table. For example, index 6 with 5
 * icons uses the last icon.
 */
using UnityEngine;

public class HeroEquipmentWindow : ControlModal
{
    [SerializeField]
    protected HeroEquipmentControl equipmentControl;
    
    public void Init(NetworkProtocol.Cards.CardInstance card)
    {
        for (var i = 0; i < card.card.eqipment.Length; i++)
        {
            var item = Scene.Instantiate(equipmentControl);
            item.Init(B.resources.rankIcons[Mathf.Clamp(i, 0, B.resources.rankIcons.Length - 1)],
                card.card.eqipment[i]);
            // Passing false keeps the clone's local layout values under the new parent.
            item.transform.SetParent(equipmentControl.transform.parent, false);
        }

        equipmentControl.gameObject.SetActive(false);
    }
}
