/*
 * Holds a list of entries that pair a try number with item probabilities. It has no logic of its
 * own.
 */
using FullInspector;
using System.Collections.Generic;

namespace Balance
{
    public class ChestForcedItems : BalanceObject<ChestForcedItems>
    {
        public List<ForcedItems> forcedItems;

        public class ForcedItems
        {
            public int tryNumber;
            public ItemProbability[] probabilities;
        }
    }
}
