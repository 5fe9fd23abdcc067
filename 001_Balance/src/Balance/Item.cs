/*
 * Defines the base item balance object, its craft data, the fragment subtype, and validators that
 * FullSerializer runs as processors. Virtual capability flags (rarity, custom presentation,
 * trading, crafting and consuming) control which fields the inspector shows, and subclasses use
 * them to switch features off. ItemValidator checks that every craft ingredient is consumable and
 * has a positive amount. ItemFragment takes its rarity, icon and texts from its base item, and its
 * validator requires that base item to be set.
 */
using UnityEngine;
using System;
using FullInspector;
using FullSerializer;
using NetworkProtocol;

namespace Balance
{
	public class ItemValidator : BalanceValidatorProcessor<Item>
	{
		protected override void OnValidate(Item item)
		{
			// A missing item has nothing to check.
			if (!item)
				return;

			// This uses CraftInfo's bool conversion, so recipes with no ingredients are skipped.
			if (item.craft)
			{
				foreach (var ingredient in item.craft.ingredients)
				{
					if (!ingredient.item.CanBeConsumed)
					{
						ThrowException("Item can not be used as ingredient (non consumable): {0}", ingredient.item.AccessName);
					}

					if (ingredient.amount <= 0)
					{
						ThrowException("Ingredient count can not be less or equals to zero: {0}", ingredient.item.AccessName);
					}
				}
			}

		}
	}

	[fsObject(Processor = typeof(ItemValidator))]
	public class Item : BalanceObject<Item>
	{
		[Serializable]
		public class CraftInfo
		{
			public ItemStack[] ingredients;
			public int price;

			public static implicit operator bool(CraftInfo info)
			{
				// This is true only for a non-null recipe with at least one ingredient; null or
				// empty counts as no recipe.
				return info != null && info.ingredients != null && info.ingredients.Length > 0;
			}
		}

		public int id;
		[SerializeField]
		[InspectorHideIf("HasCustomPresentation")]
		public AssetRef<Sprite> icon;

		[InspectorShowIf("HasRarity")]
		public virtual ItemRarity rarity { get; set; }

		[InspectorShowIf("CanBeTraded")]
		public virtual int goldPrice { get; set; }

		[InspectorShowIf("CanBeCrafted")]
		public virtual CraftInfo craft { get; set; }

		/// <summary>
		/// Saturation is looked up in the game settings table by the rarity's numeric value, so
		/// that table needs an entry for every rarity used.
		/// </summary>
		public virtual int saturationPrice { get { return B.gameSettings.itemSettings.convertRarityToSaturation[(int)rarity]; } }

		public virtual AssetRef<Sprite> Icon {
			get { return icon; }
		}

		public virtual string Caption
		{
			get
			{
				// The item's name doubles as its localization key.
				return LC.T(name);
			}
		}


		public virtual string Description
		{
			get
			{
				// The default description passes the gold price to the localized text.
				return LC.T("sell_item_description", goldPrice);
			}
		}

		public virtual bool HasRarity { get { return true; } }
		public virtual bool HasCustomPresentation { get { return false; } }
		public virtual bool CanBeTraded { get { return true; } }
		public virtual bool CanBeCrafted { get { return true; } }
		public virtual bool CanBeConsumed { get { return true; } }
	}

	[fsObject(Processor = typeof(ItemFragmentValidator))]
	public class ItemFragment : Item
	{
		public Item baseItem;

		public int fragmentCount
		{
			get
			{
				// Returns the amount of this fragment in the base item's recipe, found by
				// reference among the recipe's ingredients.
				return Array.Find(baseItem.craft.ingredients, x => x.item == this).amount;
			}
		}

		public override ItemRarity rarity 
		{ 
			get 
			{
				// Rarity follows the base item, or is Basic when there is none; the setter
				// discards assigned values.
				return !baseItem ? ItemRarity.Basic : baseItem.rarity; 
			}
			set {  } 
		}

		public override AssetRef<Sprite> Icon
		{
			get { return !baseItem ? AssetRef<Sprite>.Empty : baseItem.Icon; }
		}

		public override string Caption
		{
			get
			{
				if (!baseItem) return string.Empty;
				if (baseItem is RecieptItem)
				{
					// A recipe base is named by its own name with recipe_ removed, so recipe_sword
					// localizes sword.
					return LC.T("fragment_reciept_item_caption", LC.T(baseItem.name.Replace("recipe_", string.Empty)));
				}
				return LC.T("item_fragment_caption", baseItem.Caption);
			}
		}

		public override string Description
		{
			get
			{
				if (!baseItem) return string.Empty;
				if (baseItem is RecieptItem)
				{
					return LC.T("fragment_reciept_item_description", LC.T(baseItem.name.Replace("recipe_", string.Empty)));
				}
				return LC.T("item_fragment_description", baseItem.Caption);
			}
		}

		public override bool HasRarity { get { return false; } }
		public override bool HasCustomPresentation { get { return true; } }
		public override bool CanBeTraded { get { return false; } }
		public override bool CanBeCrafted { get { return false; } }

	}

	public class ItemFragmentValidator : BalanceValidatorProcessor<ItemFragment>
	{
		protected override void OnValidate(ItemFragment instance)
		{
			if (!instance.baseItem)
			{
				ThrowException("ItemFragment does not have reference to base item");
			}
		}
	}


}
