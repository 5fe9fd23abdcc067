using System;
using System.IO;
using System.Linq;
using Balance;
using FullSerializer;
using UnityEngine;
using Xunit;

public class BalanceTests
{
    static readonly string ShippedPath = Path.Combine(Application.dataPath, "Resources", "Balance", "balance.json");

    [Fact]
    public void TheShippedBalanceLoadsThroughItsSignatureAndTheGameReadsItsRules()
    {
        MainThread.Run(() =>
        {
            // As under AutoTestApplication: nothing sets a balance, so the first lookup loads the built-in one
            // through BalanceLoader.LoadBuiltInBalanceImmediate, which throws if its signature is refused.
            var app = new GameObject("app");
            app.AddComponent<BalanceAccessor>();
            app.AddComponent<GameBalanceSingletones>();

            Assert.NotNull(GameSettings.Instance);
            Assert.Same(GameSettings.Instance, B.gameSettings);
            Assert.NotNull(B.battleSettings);
            Assert.Equal(new[] { "knight", "berserker", "archer", "mage", "priest", "rogue" }, BalanceObject<Card>.GetAll().Select(c => c.name));
            Assert.Equal(1100, Card.Get("knight").attackTicks);
            var helmet = Item.Get<EquipmentItem>("iron_helmet");
            Assert.Equal(ItemRarity.Common, helmet.rarity);
            Assert.Equal(50, helmet.goldPrice);
        });
    }

    [Fact]
    public void AChangedCopyIsRefusedUntilSignedWithTheProjectKey()
    {
        MainThread.Run(() =>
        {
            var json = File.ReadAllText(ShippedPath).Replace("\"attackTicks\": 1100", "\"attackTicks\": 1");
            var file = new FileInfo(Path.GetTempFileName());
            try
            {
                BalanceInstance balance;
                File.WriteAllText(file.FullName, json);
                Assert.False(BalanceLoader.LoadBalance(file, out balance));

                File.WriteAllText(file.FullName, Signed(json));
                Assert.True(BalanceLoader.LoadBalance(file, out balance));
                Assert.Equal(1, balance.data.OfType<Card>().Single(c => c.name == "knight").attackTicks);
            }
            finally
            {
                file.Delete();
            }
        });
    }

    // Signs the bytes the loader checks: the binary form of "Data", then "forVersion-timestamp".
    static string Signed(string json)
    {
        fsData data;
        Assert.True(fsJsonParserOptimized.Parse(json, out data).Succeeded);
        var metadata = data.AsDictionary["Metadata"].AsDictionary;
        var bytes = fsDataBinaryWriter.GenerateBinary(data.AsDictionary["Data"]);
        new BinaryWriter(bytes).Write(metadata["forVersion"].AsString + "-" + metadata["timestamp"].AsInt64);
        var key = Convert.FromBase64String(File.ReadAllText(Path.Combine(Application.dataPath, "Data", "balance-private-key.txt")).Trim());
        var old = metadata["signature"].AsString;
        return json.Replace(old, Crypto.GenerateDsaSignature(key, bytes.ToArray()));
    }
}
