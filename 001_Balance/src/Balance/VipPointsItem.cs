/*
 * VIP points item with a fixed description key; it cannot be traded.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol;

namespace Balance
{
    public class VipPointsItem : Item
    {
        public override string Description { get { return LC.T("vip_points_item_description"); } }

        public override bool CanBeTraded { get { return false; } }
    }
}
