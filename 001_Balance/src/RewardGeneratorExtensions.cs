/*
 * Turns each reward into an item instance with its amount multiplied by farmCoeff; for example,
 * amount 5 with farmCoeff 3 gives 15.
 */
using UnityEngine;
using NetworkProtocol.Inventory;
using Balance;
using System.Collections.Generic;
using NetworkProtocol;
using System.Linq;

public static class RewardGeneratorExtensions
{
    public static List<ItemInstance> ConvertRewardsToItems(this RewardProbability[] rewards, int farmCoeff)
    {
        return new List<ItemInstance>( rewards
				.Select( r => new ItemInstance {
					Amount = r.item.amount * farmCoeff,
					ItemRef = 	(BalanceRef)r.item.item
				}));
    }
}
