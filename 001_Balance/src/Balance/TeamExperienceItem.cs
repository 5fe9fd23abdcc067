/*
 * Item carrying an exp amount for the team; it has no rarity and cannot be traded or crafted.
 */
using UnityEngine;
using FullInspector;
using NetworkProtocol;

namespace Balance
{
    public class TeamExperienceItem : Item
    {
        public int exp;

        public override bool HasRarity { get { return false; } }

        public override bool CanBeTraded { get { return false; } }

        public override bool CanBeCrafted { get { return false; } }
    }
}
