using System;
using System.Collections.Generic;
using Balance;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;

namespace NetworkProtocol
{
	/// <summary>
	/// Кэш для ускорения получения информации о требуемых для улучшений предметов и карт.
	/// </summary>
	public partial class RequirementsCache
	{
		private ILocalServicesEnvironment env;
		private EquipmentDictionary cache = new EquipmentDictionary();

		public RequirementsCache(ILocalServicesEnvironment e)
		{
			this.env = e;
		}

		/// <summary>
		/// Инициализирует кэш, основываясь на текущих данных для деки и инвентаря.
		/// </summary>
		public void Init()
		{
			// Cards are registered before inventory is applied. DecreaseRequiredItems only touches
			// items that already have an entry, so swapping these loops would leave the inventory
			// uncounted.
			foreach (var card in env.Profile.Deck.Cards)
			{
				AddCard(card);
			}

			foreach (var item in env.Profile.Inventory.Items)
			{
				DecreaseRequiredItems(item.item, item.Amount);
			}
		}

		/// <summary>
		/// Добавляет указанную карту в кэш.
		/// </summary>
		/// <param name="card">Карта.</param>
		public void AddCard(CardInstance card)
		{
			// Equipment that already lists this card is skipped, so calling AddCard again for the
			// same card does not count its needs twice.
			foreach (var equipment in card.requiredEquipment.items)
			{
				if (!cache.GetCards(equipment).Contains(card))
				{
					TryToAdd(equipment, card, card.requiredEquipment.GetItemCount(equipment));
				}
			}
		}

		/// <summary>
		/// Попытка добавить указанную карту в список, согласно ее потребностям на основной вкладке и её наличию по данному предмету.
		/// </summary>
		/// <param name="item">Possible equipment.</param>
		/// <param name="card">Card.</param>
		/// <param name="reqCount">Сколько нужно данного предмета (с точки зрения прокачки карты).</param>
		private void TryToAdd(EquipmentItem item, CardInstance card, int reqCount)
		{
			// A card below the item's minLevel adds nothing, even though it lists the item.
			if (card.Level < item.minLevel)
			{
				return;
			}

			var has = card.Equipment != null ?
				card.Equipment.FindAll(x => x.item == item).Count :
				0;

			// Copies already equipped are subtracted. For example, reqCount 3 with 1 equipped adds
			// the card twice. A result of zero or less adds nothing.
			var amount = reqCount - has;

			for (var i = 0; i < amount; i++)
			{
				cache.Add(item, card);
			}
		}

		/// <summary>
		/// Уменьшает потребности всех карт для указанного предмета на количество count.
		/// </summary>
		/// <param name="item">Предмет.</param>
		/// <param name="count">На сколько указанный предмет уменьшается.</param>
		public void DecreaseRequiredItems(Item item, int count)
		{
			// The two type checks are independent. An item that is neither EquipmentItem nor
			// ItemFragment changes nothing.
			if (item is EquipmentItem)
			{
				cache.DecreaseItems((EquipmentItem)item, count);
			}

			if (item is ItemFragment)
			{
				cache.DecreaseFragments((ItemFragment)item, count);
			}
		}

		public void IncreaseRequiredItems(Item item, int count)
		{
			if (item is EquipmentItem)
			{
				cache.IncreaseItems((EquipmentItem)item, count);
			}

			if (item is ItemFragment)
			{
				cache.IncreaseFragments((ItemFragment)item, count);
			}
		}

		/// <summary>
		/// Remove the specified equipment from dictionary.
		/// </summary>
		/// <param name="equipment">Equipment.</param>
		/// <param name="card">Card.</param>
		public void RemoveCard(EquipmentItem equipment, CardInstance card)
		{
			// Only one occurrence of the card is dropped, and the item and fragment counters stay
			// as they are.
			cache.Remove(equipment, card);
		}

		public HashSet<CardInstance> GetCards(EquipmentItem item)
		{
			// Copied into a set, so a card listed once per missing copy appears once here, and
			// callers cannot change the cache's own list.
			var result = new HashSet<CardInstance>(cache.GetCards(item));
			return result;
		}

		public bool IsRequired(EquipmentItem equipment)
		{
			return cache.IsRequired(equipment);
		}

		// Словарь, позволяющий получить карту по её требованиям к экипировке
		private class EquipmentDictionary
		{
			private Dictionary<EquipmentItem, CacheItem> dictionary = new Dictionary<EquipmentItem, CacheItem>();

			public void Add(EquipmentItem equipment, CardInstance card)
			{
				CacheItem value;
				if (dictionary.TryGetValue(equipment, out value))
				{
					// The card is appended again for each further missing copy, so cardList may
					// hold duplicates. fragmentCount follows itemCount only once fragmentsInItem
					// is known.
					value.cardList.Add(card);
					value.itemCount++;
					if (value.fragmentsInItem > 0)
					{
						value.fragmentCount += value.fragmentsInItem;
					}
				}
				else
				{
					value = new CacheItem();
					value.cardList = new List<CardInstance>();
					value.cardList.Add(card);
					value.itemCount++;
					dictionary.Add(equipment, value);
				}
			}

			public void Remove(EquipmentItem equipment, CardInstance card)
			{
				CacheItem value;
				if (!dictionary.TryGetValue(equipment, out value))
				{
					return;
				}

				if (!value.cardList.Contains(card))
				{
					return;
				}

				// List.Remove drops only the first occurrence. The whole entry goes once no card
				// is left.
				value.cardList.Remove(card);

				if (value.cardList.Count <= 0)
				{
					dictionary.Remove(equipment);
				}
			}

			public List<CardInstance> GetCards(EquipmentItem equipment)
			{
				if (equipment == null)
				{
					return new List<CardInstance>();
				}

				// Returns the cache's own list, not a copy.
				return !dictionary.ContainsKey(equipment) ? new List<CardInstance>() : dictionary[equipment].cardList;
			}

			public bool IsRequired(EquipmentItem equipment)
			{
				CacheItem value;
				// An entry whose itemCount has fallen to zero or below counts as not required,
				// even while cards are still listed. equipment must not be null, because
				// Dictionary throws for a null key.
				if (dictionary.TryGetValue(equipment, out value) && (value.itemCount > 0))
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// Уменьшает количество загруженных в кэше требуемых предметов.
			/// </summary>
			/// <param name="equipment">Предмет.</param>
			/// <param name="count">На сколько нужно уменьшить записанное количество предметов.</param>
			public void DecreaseItems(EquipmentItem equipment, int count)
			{
				CacheItem value;
				if (!dictionary.TryGetValue(equipment, out value))
				{
					return;
				}

				// There is no lower bound, so itemCount may go negative.
				value.itemCount -= count;
				if (value.fragmentsInItem > 0)
				{
					value.fragmentCount -= value.fragmentsInItem * count;
				}
			}

			/// <summary>
			/// Уменьшает количество загруженных в кэше осколков.
			/// </summary>
			/// <param name="fragment">Предмет.</param>
			/// <param name="count">На сколько нужно уменьшить записанное количество осколков.</param>
			/// ИЗВЕСТНЫЕ ОШИБКИ:
			/// Если карт с такими осколками в деке меньше, чем осколков в инвентаре, то accuracy уменьшится,
			/// что не правильно, т.к. количество требуемых предметов зависит не от количества предметов в
			/// инвентаре, а от количества карт с этими предметами в деке.
			/// Причем исправлять это поведение не надо, т.к. при появлении карт с этими предметами
			/// в деке будет вызываться DecreaseFragments и количество предметов будет скорректировано.
			public void DecreaseFragments(ItemFragment fragment, int count)
			{
				var equipment = fragment.baseItem as EquipmentItem;
				CacheItem value;
				if ((equipment == null) || !dictionary.TryGetValue(equipment, out value))
				{
					return;
				}

				// Must run before the division below, so that fragmentsInItem has been set from
				// the fragment.
				ProcessFragment(fragment);

                // Counts the whole items covered by gathered fragments. For example, with
                // fragmentsInItem 10, itemCount 2, fragmentCount 15 and count 7: (20 - 15 + 7) /
                // 10 = 1, so itemCount becomes 1 and fragmentCount becomes 8.
                int itemsConsume = (value.itemCount * value.fragmentsInItem - value.fragmentCount + count) / value.fragmentsInItem;
                if (itemsConsume > 0)
                    value.itemCount -= itemsConsume;
				value.fragmentCount -= count;
			}

			public void IncreaseItems(EquipmentItem equipment, int count)
			{
				CacheItem value;
				if (!dictionary.TryGetValue(equipment, out value))
				{
					return;
				}

				value.itemCount += count;
				value.fragmentCount += value.fragmentsInItem * count;
			}

			public void IncreaseFragments(ItemFragment fragment, int count)
			{
				var equipment = fragment.baseItem as EquipmentItem;
				CacheItem value;
				if ((equipment == null) || !dictionary.TryGetValue(equipment, out value))
				{
					return;
				}

				// Until ProcessFragment has set fragmentsInItem for this item, the added count is
				// dropped.
				if (value.fragmentsInItem > 0)
				{
					var items = (value.fragmentsInItem - 1 + value.fragmentCount + count) / value.fragmentsInItem - value.itemCount;
					if ((items > 0) && (value.fragmentCount != 0))
					{
						value.itemCount += items;
					}
					value.fragmentCount += count;
				}
			}

			/// <summary>
			/// Обрабатывает данные, вызванные обработкой фрагментов. Необходимо вызывать всегда перед расчетами и
			/// вставкой новых данных.
			/// </summary>
			/// <param name="fragment">Фрагмент.</param>
			public void ProcessFragment(ItemFragment fragment)
			{
				var equipment = fragment.baseItem as EquipmentItem;
				CacheItem value;
				if ((equipment == null) || !dictionary.TryGetValue(equipment, out value))
				{
					return;
				}

				// Only the first fragment seen fixes fragmentsInItem. Later calls leave the
				// counters alone.
				if (value.fragmentsInItem > 0)
				{
					return;
				}

				value.fragmentsInItem = fragment.fragmentCount;
				// For example, 2 required items at 10 fragments each start at fragmentCount 20.
				value.fragmentCount = value.itemCount * fragment.fragmentCount;
			}
		}
	}
}
