/*
 * Starting state for a new player: profile info, wallet, cards and item stacks.
 */
using FullInspector;
using NetworkProtocol;
using UnityEngine;

namespace Balance
{
    public class InitPlayerConfig : BalanceObject<InitPlayerConfig>
    {
        public PlayerInfo playerInfo;
        public Wallet wallet;
        public Card[] cards;
        public ItemStack[] items;
    }
}
