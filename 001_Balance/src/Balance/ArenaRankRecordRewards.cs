/*
 * Turns a climb in arena rank into a crystals reward. It sums a per-rank modifier over every rank
 * position the player passed, with the starting rank capped at limit.
 */
using System.Collections.Generic;
using NetworkProtocol;

namespace Balance
{
	public class ArenaRankRecordRewards : BalanceObject<ArenaRankRecordRewards>
	{
		public ValueModifierTable amberCountModifier;

		public int limit = 30000;

		
		
		/// <summary>
		/// Sums amberCountModifier over ranks moveToRank up to moveFromRank - 1. For example,
		/// moving from 12 to 10 adds the modifiers for ranks 10 and 11. If the player didn't
		/// improve, it returns an empty list. Otherwise it always returns exactly one crystals
		/// stack, even when the amount is 0.
		/// </summary>
		public List<ItemStack> GetRewards(int moveFromRank, int moveToRank)
		{
			if (moveFromRank > limit)
				moveFromRank = limit;

			if (moveFromRank <= moveToRank)
				return new List<ItemStack>();


			double amber = 0;
			for (int rank = moveToRank; rank < moveFromRank; rank++)
			{
				amber += amberCountModifier.GetModifier(rank);
			}

			// A nonzero total below 1, negatives included, is raised to 1. The cast below then
			// drops any fraction, so 3.7 gives 3.
			if (amber != 0)
			{
				if (amber < 1)
					amber = 1;
			}

			var rewardItems = new List<ItemStack>();
			rewardItems.Add(new ItemStack() { item = CommonItems.Crystals, amount = (int)amber });
				
			return rewardItems;
		}
		
	}
}
