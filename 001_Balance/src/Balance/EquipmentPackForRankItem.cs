/*
 * A reward pack item tied to an equipment rank; it cannot be traded, crafted or consumed.
 */
using UnityEngine;
using System.Linq;

namespace Balance
{
	public class EquipmentPackForRankItem : Item
	{
		public int rank;

		public override bool CanBeTraded { get { return false; } }
		public override bool CanBeCrafted { get { return false; }}
		public override bool CanBeConsumed { get { return false; } }

		public override string Caption 
		{
			get 
			{
				// rank is stored zero-based and shown one-based, so rank 0 displays as 1.
				return LC.T("equipment_pack_for_rank_cap", rank + 1); 
			} 
		}

		public override string Description 
		{
			get 
			{ 
				return LC.T("equipment_pack_for_rank_desc", rank + 1); 
			}
		}

		/// <summary>
		/// Returns the first pack with the given rank, or null when none matches.
		/// </summary>
		public static EquipmentPackForRankItem Get(int rank)
		{
			return BalanceObject<Item>.GetAll<EquipmentPackForRankItem>().FirstOrDefault(eq => eq.rank == rank);
		}
	}
}
