/*
 * Drives SlotMachine.Instance.MakeSpin and checks the reward against expected sets and the spin
 * counters in Progress. It also checks the saved PlayerProgress, the request recorded by
 * GameServer and the SlotMachineUsage event recorded by DevToDev. One test swaps the private
 * _config list for a small handmade one and restores it afterwards, since the instance is shared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

public class SlotMachineTests : Game
{
    private static int Paid(SlotMachineChoises choise)
    {
        // Measures what a spin paid from the starting values each spin resets: lives above 5,
        // five-move boosters, or coins for any other choice.
        return choise == SlotMachineChoises.Life ? Progress.lifesCount - 5 : choise == SlotMachineChoises.FiveMoves ? Progress.steps5 : Progress.coins;
    }

    private static object Event(string key)
    {
        // Reads one parameter of the most recent SlotMachineUsage event.
        return ((DevToDev.CustomEventParams)DevToDev.Analytics.Received.Last(e => e.Key == "SlotMachineUsage").Value).Params[key];
    }

    /// <summary>
    /// Reward sizes a free spin may pay; its keys are also every choice a free spin may return.
    /// </summary>
    private static readonly Dictionary<SlotMachineChoises, int> FreeSet = new Dictionary<SlotMachineChoises, int>
    {
        [SlotMachineChoises.Nothing] = 0, [SlotMachineChoises.FiveMoves] = 1, [SlotMachineChoises.Life] = 1, [SlotMachineChoises.SmallCoinsPack] = 50
    };

    private static readonly Dictionary<SlotMachineChoises, int> CoinSet = new Dictionary<SlotMachineChoises, int>
    {
        [SlotMachineChoises.Life] = 2, [SlotMachineChoises.MediumCoinsPack] = 150, [SlotMachineChoises.LargeCoinsPack] = 400
    };

    [Fact]
    public void ANewPlayersFreeSpinsPayFromTheFreeSetAPaidSpinFromTheCoinSetEachCountedSavedSentAndReported()
    {
        // Resources are reset before every spin so Paid counts only that spin's reward.
        for (int spin = 1; spin < 10; spin++)
        {
            Progress.lifesCount = 5;
            Progress.coins = Progress.steps5 = 0;
            var free = SlotMachine.Instance.MakeSpin(true);
            Assert.True(FreeSet.ContainsKey(free), free + " is not in the free set");
            Assert.Equal(FreeSet[free], Paid(free));
            Assert.Equal(spin, Progress.slotMachineUses);
            // The server payload carries the running free-spin count under a short key.
            Assert.Contains("\"fs\": " + spin, GameServer.Received.Last().Value);
            Assert.Equal(free.ToString(), Event("reward"));
        }
        // Nine free spins are saved as slotMachineUses 9.
        Assert.Contains("\"slotMachineUses\": 9", LocalDataManager.LoadData("PlayerProgress", true));
        Assert.Equal("slotMachine/free", GameServer.Received.Last().Key);
        Assert.Equal("free", Event("spin"));

        Progress.lifesCount = 5;
        Progress.coins = Progress.steps5 = 0;
        var paid = SlotMachine.Instance.MakeSpin(false);
        Assert.Equal(1, Progress.premiumSlotMachineUses);
        // A paid spin is counted separately, under premiumSlotMachineUses and its own short key.
        Assert.Contains("\"ps\": 1", GameServer.Received.Last().Value);
        Assert.True(CoinSet.ContainsKey(paid), paid + " is not in the coin-only set");
        Assert.Equal(CoinSet[paid], Paid(paid));
        // The paid spin is reported as spending 100 currency.
        Assert.Equal(100, Event("сurrencySpend"));
    }

    [Fact]
    public void ASpinTakesTheSetItsCountsReach()
    {
        // _config is private, so it is reached by reflection, and the shipped value is kept for
        // the finally block.
        var config = typeof(SlotMachine).GetField("_config", BindingFlags.Instance | BindingFlags.NonPublic);
        var shipped = config.GetValue(SlotMachine.Instance);
        // Sets are keyed by spinsToUse and each has one choice; the -1 threshold on the last free
        // set lets no choice through.
        config.SetValue(SlotMachine.Instance, new List<SlotMachineProbabilitySet>
        {
            Set(0, SlotMachine.SpinType.any, 1, SlotMachineChoises.Life, 1f),
            Set(3, SlotMachine.SpinType.any, 1, SlotMachineChoises.SmallCoinsPack, 1f),
            Set(4, SlotMachine.SpinType.coin, 2, SlotMachineChoises.LargeCoinsPack, 1f),
            Set(5, SlotMachine.SpinType.free, 1, SlotMachineChoises.Life, -1f)
        });
        try
        {
            Progress.slotMachineUses = 2;
            // At 2 uses the set for 0 is reached and gives Life; the next free spin reaches the
            // set for 3.
            Assert.Equal(SlotMachineChoises.Life, SlotMachine.Instance.MakeSpin(true));
            Assert.Equal(SlotMachineChoises.SmallCoinsPack, SlotMachine.Instance.MakeSpin(true));
            Progress.premiumSlotMachineUses = 1;
            Assert.Equal(SlotMachineChoises.SmallCoinsPack, SlotMachine.Instance.MakeSpin(false));
            Assert.Equal(SlotMachineChoises.LargeCoinsPack, SlotMachine.Instance.MakeSpin(false));
            Progress.premiumSlotMachineUses = 2;
            // This free spin reaches the set with the -1 threshold and returns Nothing.
            Assert.Equal(SlotMachineChoises.Nothing, SlotMachine.Instance.MakeSpin(true));
            Progress.slotMachineUses = 2;
            // Resetting the count to 2 now gives SmallCoinsPack instead of the first spin's Life,
            // so earlier spins also affect which set is taken.
            Assert.Equal(SlotMachineChoises.SmallCoinsPack, SlotMachine.Instance.MakeSpin(true));
        }
        finally
        {
            config.SetValue(SlotMachine.Instance, shipped);
        }
    }

    private static SlotMachineProbabilitySet Set(int spinsToUse, SlotMachine.SpinType type, int repeat, SlotMachineChoises choise, float threshold)
    {
        // probabilitySet and rewardSize use collection initializers, which add to the dictionaries
        // the new set already holds rather than replacing them.
        return new SlotMachineProbabilitySet
        {
            spinsToUse = spinsToUse, spinType = type, repeat = repeat,
            probabilitySet = { [choise] = threshold }, rewardSize = { [choise] = 1 }
        };
    }
}
