/*
 * Declares four tutorial action types, selectable in the inspector and based on
 * TransactionTutorialAction, that carry only data: an item stack array or an integer count.
 */
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions
{
    [InspectorDropdownName("Inventory/Give Items")]
    public class GiveItems : TransactionTutorialAction
    {
        public ItemStack[] items;
    }

    [InspectorDropdownName("Set Free Attempts/Enchant")]
    public class SetFreeEnchantAttempts : TransactionTutorialAction
    {
        public int count;
    }

    [InspectorDropdownName("Set Free Attempts/Skill Points")]
    public class SetFreeSkillPoints : TransactionTutorialAction
    {
        public int count;
    }

    [InspectorDropdownName("Set Free Attempts/Summon")]
    public class SetFreeSummonAttempts : TransactionTutorialAction
    {
        public int count;
    }
}
