/*
 * Draws random item rewards by weighted selection. Init splits the reward table into required
 * stacks, which are always returned, and ranges laid end to end on a line. Each range's length is
 * its probability times the fraction of its stack still left. GenerateRewards picks a random point
 * on that line, takes items from the range the point falls in, and calls Recalculate after each
 * pick so that weights and start offsets follow the remaining counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RewardGenerator
{
    private readonly List<Balance.ItemStack> requiredRewards = new List<Balance.ItemStack>();
    private readonly List<Range> ranges = new List<Range>();
    private readonly System.Random rnd;
    private double maxProbability;
    private int minCount;
    private int maxCount;
    private readonly bool randomStackAmount;

    public RewardGenerator(System.Random rnd, Balance.RewardProbability[] rewards, int minAmount, int maxCount, bool randomStackAmount = false)
    {
        this.maxCount = maxCount;
        minCount = minAmount;
        this.rnd = rnd;
        this.randomStackAmount = randomStackAmount;
        Init(rewards);
    }

    private void Init(IEnumerable<Balance.RewardProbability> rewards)
    {
        foreach (var reward in rewards)
        {
            // Zero-amount entries are skipped, which also keeps initialCount nonzero in the weight
            // division.
            if (reward.item.amount == 0)
                continue;

            if (reward.required)
            {
                requiredRewards.Add(reward.item);
            }
            else
            {
                var range = new Range
                {
                    probability = reward.probability,
                    count = reward.item.amount,
                    initialCount = reward.item.amount,
                    item = reward.item.item
                };
                ranges.Add(range);
            }
        }
        Recalculate();
    }

    public List<Balance.ItemStack> GenerateRewards()
    {
        // Required stacks are copied in first and do not count toward the item total drawn next.
        var results = new List<Balance.ItemStack>(requiredRewards);
        maxCount = rnd.Next(minCount, maxCount + 1);
        while (maxCount > 0 && ranges.Count > 0)
        {
            var p = rnd.NextDouble()*maxProbability;
            // Example: ranges weighted 0.6 with 2 items and 0.4 with 1 item start at 0 and 0.6, so
            // a p of 0.7 picks the second range.
            var range = ranges.Find(r => p >= r.begin && p < (r.begin + r.probability * ((double)r.count / r.initialCount)));
            if (range == null)
            {
                Debug.LogError("[GenerateRewards] Can't find item. Maybe zero probability");
                maxCount--;
                Recalculate();
                continue;
            }
            var amount = range.count;
            if (randomStackAmount)
                amount = rnd.Next(1, amount);
            // Without randomStackAmount, the whole remaining stack is taken, clipped to the items
            // still allowed; with 2 left and a limit of 1, one item is taken and the first range's
            // weight drops to 0.3.
            amount = Mathf.Min(maxCount, amount);
            results.Add(new Balance.ItemStack { item = range.item, amount = amount });
            range.count -= amount;
            if (range.count == 0)
                ranges.Remove(range);
            maxCount -= amount;
            Recalculate();
        }
        return results;
    }

    private void Recalculate()
    {
        maxProbability = 0;
        foreach (var range in ranges)
        {
            range.begin = maxProbability;
            maxProbability += range.probability * ((double)range.count / range.initialCount);
        }
    }

    private class Range
    {
        public double begin;
        public double probability;
        public int count;
        public int initialCount;
        public Balance.Item item;
    }
}
