/*
 * Recipe item whose texts insert the LC.T result for its name without the recipe_ prefix, so
 * recipe_sword passes sword.
 */
using UnityEngine;
using System.Linq;

namespace Balance
{
    public class RecieptItem : Item
    {
        public override string Caption { get { return LC.T("reciept_item_caption", LC.T(name.Replace("recipe_", string.Empty))); } }
        
        public override string Description { get { return LC.T("reciept_item_description", LC.T(name.Replace("recipe_", string.Empty))); } }
    }
}
