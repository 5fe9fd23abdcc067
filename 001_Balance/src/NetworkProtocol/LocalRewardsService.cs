/*
 * Grants daily, retention and hero-pack sale rewards from balance data into the profile inventory,
 * and records the flags that stop them being granted again. Random rewards use a System.Random
 * seeded from the profile's CurrentRandomSeed. These methods do not advance that seed, so the same
 * seed and inputs give the same reward.
 */
namespace NetworkProtocol
{
	using System.Linq;
	using System.Linq;
	
	public class LocalRewardsService : RewardsService.Iface 
	{
		private readonly ILocalServicesEnvironment env;

		public LocalRewardsService(ILocalServicesEnvironment env)
		{
			this.env = env;
		}

		public NetworkProtocol.Inventory.ItemInstance ReceiveDailyReward()
		{
			// A reward already taken for the current period returns null rather than throwing.
			if (env.Profile.DailyRewards.Consumed)
			{
				return null;
			}

			var monthRewards = Balance.DailyRewards.GetMonthRewards(env.Profile.DailyRewards.ActiveMonth);
			if (monthRewards == null)
			{
				throw new System.Exception("Daily rewards for the current month are not specified.");
			}

			if (monthRewards.rewardsByDay.Count <= env.Profile.DailyRewards.ReceivedRewards.Count)
			{
				throw new System.Exception("The next daily reward is not defined.");
			}

			// The day entry read is at ReceivedRewards.Count + 1. For example, after 3 rewards it
			// reads index 4.
			var dayReward = monthRewards.rewardsByDay[env.Profile.DailyRewards.ReceivedRewards.Count + 1];
			var random = new System.Random(env.Profile.CurrentRandomSeed);
			// The reward depends on both the seeded random draw and the profile's VIP status.
			var reward = dayReward.GetReward(random, env.Profile.VipStatus.Status);
			env.Profile.DailyRewards.Consumed = true;
			env.InventoryManager.AddItem(reward, "DailyReward");
			env.Profile.DailyRewards.ReceivedRewards.Add(reward);
			return reward;
		}

		public NetworkProtocol.Inventory.ItemInstance ReceiveRetention2DReward()
		{
			if (!env.RewardsManager.CanGiveRetention2DReward())
			{
				throw new System.Exception("Retention 2D reward is not ready or already received.");
			}
			var rewards = Balance.BalanceObject<Balance.Retention2DReward>.GetAll();
			// Exactly one Retention2DReward must exist in balance data. Zero or several throw
			// before anything is granted.
			if (rewards == null || rewards.Count != 1)
			{
				throw new System.Exception("Retention 2D reward not defined or is not single.");
			}
			var random = new System.Random(env.Profile.CurrentRandomSeed);
			var reward = rewards[0].GetReward(random);
			env.InventoryManager.AddItem(reward, "ReceiveRetention2D");
			env.Profile.DailyRewards.Retention2D.RewardReceived = true;
			return reward;
		}
		
		public void Retention2DWindowShown(string windowName)
		{
			// Only the two names defined by Retention2DStartWindowProvider are accepted; any other
			// name throws.
			if (windowName == Retention2DStartWindowProvider.StartActionWindowName)
			{
				env.Profile.DailyRewards.Retention2D.StartActionWindowShown = true;
			}
			else if (windowName == Retention2DStartWindowProvider.EndActionWindowName)
			{
				env.Profile.DailyRewards.Retention2D.EndActionWindowShown = true;
			}
			else
			{
				throw new System.Exception("Invalid retention 2D start window name");
			}
		}

		public void HeroPackSaleWindowShown(BalanceRef saleRef, BalanceRef cardRef)
		{
			// A sale matches only when both the sale and the card refs are equal by id or by name.
			var heroPackSale = env.Profile.Sales.HeroPackSales.Find(s => s.SaleRef.IsEqualByIdOrName(saleRef) && s.CardRef.IsEqualByIdOrName(cardRef));
			
			heroPackSale.StartWindowShowed = true;
		}

		public void ClaimHeroPackSale(BalanceRef saleRef, BalanceRef cardRef)
		{
			var heroPackSale = env.Profile.Sales.HeroPackSales.Find(s => s.SaleRef.IsEqualByIdOrName(saleRef) && s.CardRef.IsEqualByIdOrName(cardRef));
			
			if (!heroPackSale.CanBeClaimed)
			{
				throw new System.Exception("Can't claim hero pack sale");
			}
			
			// The soul-gem count comes from the pack selected by PackIndex. The same pack's items
			// and equipment packs are granted next.
			env.InventoryManager.AddItem(Balance.SoulGemItem.Get(heroPackSale.card), heroPackSale.sale.hardHeroPackItems [heroPackSale.PackIndex].reward.soulgemsCount);
			foreach (var item in heroPackSale.sale.hardHeroPackItems [heroPackSale.PackIndex].reward.items)
			{
				env.InventoryManager.AddItem(item);
			}
			foreach (var pack in heroPackSale.sale.hardHeroPackItems [heroPackSale.PackIndex].reward.equipmentPacks)
			{
				// Each equipment pack names a rank, and the items granted are the card's equipment
				// for that rank.
				foreach (var item in heroPackSale.card.eqipment [pack.rank].items)
				{
					env.InventoryManager.AddItem(item);
				}
			}
			heroPackSale.ClaimedTimes += 1;
			// After a claim, the claim counter goes up and the pack selection returns to the first
			// pack.
			heroPackSale.PackIndex = 0;
		}
	}
}
