/*
 * Checks the generated Thrift classes with the binary protocol over an in-memory buffer. Sample
 * builds one BattleResult with a list, a map holding a negative value and several scalar fields,
 * and Bytes serializes any TBase to a byte array. The tests read these bytes back, copy the
 * struct, skip it while reading a different struct, and round-trip a nested PlayerProfile.
 * Assert.Equal on separate instances shows that equality compares values.
 */
using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Cards;
using NetworkProtocol.MasterClient;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
using Xunit;

public class ThriftTests
{
    static BattleResult Sample()
    {
        return new BattleResult
        {
            ResultCode = BattleResultCode.kWin,
            AllCardStates = new List<CardState> { new CardState { NetworkId = 7, Hp = 120, Mana = 3, Boss = true } },
            AllCardsDamage = new Dictionary<int, int> { { 7, 250 }, { 9, -3 } },
            CompletedInfiniteWaves = 4,
            CoinsReward = 120,
            AutoUseSkill = true,
        };
    }

    static byte[] Bytes(TBase value)
    {
        var buffer = new TMemoryBuffer();
        value.Write(new TBinaryProtocol(buffer));
        return buffer.GetBuffer();
    }

    [Fact]
    public void AStructWrittenThroughTheBinaryProtocolReadsBackEqual()
    {
        var read = new BattleResult();
        read.Read(new TBinaryProtocol(new TMemoryBuffer(Bytes(Sample()))));
        Assert.Equal(Sample(), read);
        // A struct with different field values compares unequal, so equality is not mere type
        // identity.
        Assert.NotEqual(new BattleResult { ResultCode = BattleResultCode.kLose }, read);
    }

    [Fact]
    public void CopyGivesAnEqualSeparateStruct()
    {
        var original = Sample();
        var copy = TSerializer.Copy(original);
        Assert.Equal(original, copy);
        copy.AllCardStates[0].Hp = 1;
        // Changing the copy's nested card state leaves the original at 120, so the copy does not
        // share the list's elements.
        Assert.Equal(120, original.AllCardStates[0].Hp);
    }

    [Fact]
    public void AReaderSkipsTheFieldsItDoesNotKnow()
    {
        var buffer = new TMemoryBuffer(Bytes(Sample()));
        // MasterClientDefinition consumes the BattleResult bytes without knowing their fields. The
        // struct written next reads back equal only if that skip ended exactly where the sample's
        // bytes did.
        new MasterClientDefinition().Read(new TBinaryProtocol(buffer));
        var next = new BattleResult { CoinsReward = 5 };
        next.Write(new TBinaryProtocol(buffer));
        var read = new BattleResult();
        read.Read(new TBinaryProtocol(buffer));
        Assert.Equal(next, read);
    }

    [Fact]
    public void AProfileWithDeckInventoryAndWalletReadsBackEqual()
    {
        var profile = new PlayerProfile
        {
            PlayerInfo = new PlayerInfo { Name = "p", AvatarId = 2 },
            Level = 5,
            Experience = 120,
            Deck = new Deck
            {
                Cards = new List<CardInstance> { new CardInstance { NetworkId = 1, Level = 3, Stars = 2, Rarity = 1, Exp = 7 } },
                States = new List<CardState> { new CardState { NetworkId = 1, Hp = 50, Mana = 3 } },
            },
            Inventory = new NetworkProtocol.Inventory.Inventory
            {
                Items = new List<NetworkProtocol.Inventory.ItemInstance> { new NetworkProtocol.Inventory.ItemInstance { Amount = 4 } },
            },
            Wallet = new Wallet { Moneys = new List<Currency> { new Currency { Type = CurrencyType.Coins, Free = 100, Paid = 5 } } },
        };
        var read = new PlayerProfile();
        read.Read(new TBinaryProtocol(new TMemoryBuffer(Bytes(profile))));
        Assert.Equal(profile, read);
        // Amount adds Free and Paid: 100 + 5 gives 105.
        Assert.Equal(105, read.Wallet[CurrencyType.Coins].Amount);
        // The state is found by NetworkId 1, and its Hp survives the round trip.
        Assert.Equal(50, read.Deck.GetCardState(1, false).Hp);
    }
}
