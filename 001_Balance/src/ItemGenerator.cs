/*
 * Draws up to maxCount distinct item stacks by weight, without replacement. Each entry becomes a
 * Range whose begin is the running total of the weights before it. A random value below the total
 * picks the range that contains it. The picked range is then removed and the offsets rebuilt.
 * GenerateItems consumes maxCount and the ranges, so a second call on the same instance continues
 * from what is left.
 */
using Balance;
using UnityEngine;
using System.Collections.Generic;
using System;

public class ItemGenerator
{
	private class Range
	{
		public int begin;
		public int probability;
		public ItemStack item;
	}

    private Balance.ItemProbabilityTableProxy itemProbabilityTableProxy;
    private System.Random rnd = null;
	private int maxProbability = 0;
	private int maxCount = 0;
	private List<Range> ranges = new List<Range>();

    public ItemGenerator(System.Random rnd, 
        Balance.ItemProbabilityTableProxy itemProbabilityTableProxy, int maxCount)
	{
        Init(itemProbabilityTableProxy);
		this.maxCount = maxCount;
        this.rnd = rnd;
	}

    void Init(Balance.ItemProbabilityTableProxy itemProbabilityTableProxy)
	{
        this.itemProbabilityTableProxy = itemProbabilityTableProxy;
		foreach (var p in itemProbabilityTableProxy.probabilities)
		{
			var r = new Range();
			r.probability = p.probability;
			r.item = p.item;
			ranges.Add(r);
		}
		Recalculate();
	}

    public List<Balance.StoreItemInstance> GenerateItems()
	{
        var items = new List<Balance.StoreItemInstance>();

        while (maxCount > 0 && ranges.Count > 0)
        {
            // Weights 5, 3 and 2 give begins 0, 5 and 8 and a total of 10. A value of 6 selects
            // the second entry. After it is removed, the begins become 0 and 5 with a total of 7.
            // If every remaining weight is 0, Next(0) returns 0, no range matches, and the loop
            // stops.
            var value = rnd.Next(maxProbability);
            var range = ranges.Find(r => value >= r.begin && value < r.begin + r.probability);
            if (range == null)
                break;
            var item = new Balance.ItemStack { 
                item = range.item.item, 
                amount = itemProbabilityTableProxy.setRandomStackAmount ? rnd.Next(1, range.item.amount) : range.item.amount 
            };
            items.Add(new Balance.StoreItemInstance { item = item });
            ranges.Remove(range);
            maxCount--;
            Recalculate();
        }
        return items;
    }

    void Recalculate()
    {
        maxProbability = 0;
        foreach (var r in ranges)
        {
            r.begin = maxProbability;
            maxProbability += r.probability;
        }
    }
}
