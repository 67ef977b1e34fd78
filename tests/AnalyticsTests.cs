using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using DevToDev;
using UnityEngine;
using Xunit;

public class AnalyticsTests : Game
{
    /// <summary>
    /// A started game with level 4 in play: 3 of 4 goals collected, 8 of 20 moves left.
    /// </summary>
    public AnalyticsTests()
    {
        Host.Load<GameManager>("GameManager", null);
        Taxonomy.StartSession();
        Progress.currentLevel = 3;
        Progress.cdnRevision = 12;
        Progress.attemptsLevel.value = 2;
        var match = MatchManager.Instance;
        match.levelConfig = new LevelConfig { steps = 20, starsScore = new List<int> { 100, 200, 300 }, goalsLevel = new List<GoalLevel> { new GoalLevel { count = 4 } } };
        match.goals = new List<GoalLevel> { new GoalLevel { count = 3 } };
        match.stepsLeftOnWin = 8;
        match.nameConfig = "level_4";
        match.location = AnalyticsConstantEvents.Locations.PreStart;
        TelreVex.MagicBakery.ScoreManager.Instance.scoreInCurrentLevel = 250;
    }

    private static Dictionary<string, object> Event(string name)
    {
        return ((CustomEventParams)Analytics.Received.Last(e => e.Key == name).Value).Params;
    }

    private static LocationEventParams Progression(string name)
    {
        return (LocationEventParams)Analytics.Received.Last(e => e.Key == name).Value;
    }

    private static List<string> TaxonomyGot()
    {
        return bfgGameReporting.Received.Select(e => e.category + " " + e.action + " " + e.name).ToList();
    }

    [Fact]
    public void TheGamesEventsReachDevToDevWithItsState()
    {
        Host.Frames(60);
        AnalyticService.SessionOn();
        Host.Frames(150);
        AnalyticService.SessionOff();
        Assert.Equal(2, Event("SessionOFF")["duration"]);
        Assert.Equal(4, Event("SessionON")["level"]);
        Assert.Equal(12, Event("SessionON")["cdnRevision"]);

        AnalyticService.LevelStart(PlayModeEnums.NORMAL);
        AnalyticService.LevelCompleted();
        Assert.Equal(3, Event("LevelComplited")["level"]);
        Assert.Equal(2, Event("LevelComplited")["starsNumber"]);
        Assert.Equal(60, Event("LevelComplited")["movesUsed"]);
        AnalyticService.LevelFail();
        Assert.Equal(75, Event("LevelFail")["closenessRate"]);
        AnalyticService.LevelDepartures();
        Assert.Equal(2, Event("LevelDepartures")["attempts"]);

        AnalyticService.BuyBoosters(GeneralItemId.BombBooster.ToString(), 2, 600);
        Assert.Equal("PreStart", Event("BuyBoosters")["locationName"]);
        AnalyticService.BoosterSpend(GeneralItemId.Eraser, 1);
        Assert.Equal("Ability", Event("BoostersSpend")["booster"]);
        Progress.infinityBooster.booster = GeneralItemId.LineBooster;
        Progress.infinityBooster.unlimitedBoosterEnding = DateTime.UtcNow.AddMinutes(10);
        AnalyticService.InfinityBoosterSpend(GeneralItemId.LineBooster);
        Assert.InRange(int.Parse((string)Event("BoostersSpend")["unlim_booster"]), 598, 600);

        AnalyticService.Reward(new List<RewardItem> { new RewardItem { id = GeneralItemId.coin, quantity = 50 } }, AnalyticsConstantEvents.Locations.Bank);
        Assert.Equal(50, Event("CollectReward")["quantity"]);
        Assert.Contains(Analytics.Received, e => e.Key == "CurrencyAccrual" && (string)e.Value == "50 coin Purchased");
        PurchasesController.Instance.lastPurchaseLocation = AnalyticsConstantEvents.Locations.Bank;
        AnalyticService.RealPaymentSuccessful(new PurchaseData { BFG_PURCHASE_OBJECT_USER_INFO_KEY = new PurchaseData.UserInfo { quantity = "1", productInfo = new PurchaseData.ProductInfo { productID = "coins_500", price = 199 } } });
        Assert.Equal("coins_500", Event("Purchases")["bundle"]);
        Assert.Equal("Bank", Event("Purchases")["previousLocationName"]);
        AnalyticService.ScreenEnter("Workshop");
        Assert.Equal("Workshop", Event("ScreenEnter")["screen_name"]);

        AnalyticService.StartProgressionEvent();
        AnalyticService.EndProgressionEvent(true);
        Assert.Equal(new Dictionary<string, int> { ["pencils"] = 10, ["starsNumber"] = 0 }, Progression("EndProgressionEvent:level_4").Earned);
        Assert.True(Progression("EndProgressionEvent:level_4").SuccessfulCompletion);

        Host.Frames(2);
        Assert.Equal(new[] { "plevel start level_4", "plevel end level_4", "plevel end level_4", "plevel end level_4", "economy collect BombBooster", "economy spend Eraser", "economy spend LineBooster" },
            TaxonomyGot().Skip(1));
        Assert.Equal(new[] { "", "win", "fail", "close_app" }, bfgGameReporting.Received.Skip(1).Take(4).Select(e => e.data[TaxonomyConsts.JSON_GROUP_PROGRESS]));
    }

    [Fact]
    public void OnlyTheNormalPlayModeReachesDevToDev()
    {
        MatchManager.Instance.playModeWidget.GetCurrentPlayMode = PlayModeEnums.REPLAY;
        AnalyticService.LevelFail();
        AnalyticService.StartProgressionEvent();
        Host.Frames(2);

        Assert.DoesNotContain(Analytics.Received, e => e.Key == "LevelFail" || e.Key.StartsWith("StartProgressionEvent"));
        Assert.Equal("plevel end level_4", TaxonomyGot().Last());
    }

    [Fact]
    public void CrownLevelGoesOutOnlyWhileCrownRushIsOn()
    {
        CrownRushManager.Instance.CurrentLevel = 6;
        AnalyticService.LevelStart(PlayModeEnums.NORMAL);
        Assert.False(Event("LevelStart").ContainsKey("crown_level"));

        GeneralPlayerPrefs.crEnabled = true;
        AnalyticService.LevelStart(PlayModeEnums.NORMAL);
        Assert.Equal(6, Event("LevelStart")["crown_level"]);
    }

    [Fact]
    public void AQuickTipLocationFallsBackToPreStartAfterASpend()
    {
        MatchManager.Instance.location = AnalyticsConstantEvents.Locations.QuickTip;
        AnalyticService.BoosterSpend(GeneralItemId.BombBooster, 1);

        Assert.Equal("QuickTip", Event("BoostersSpend")["locationName"]);
        Assert.Equal(AnalyticsConstantEvents.Locations.PreStart, MatchManager.Instance.location);
    }

    [Fact]
    public void ANoMoreMovesPurchaseTakesThePreloseCountAndTheCurrentLevel()
    {
        PurchasesController.Instance.lastPurchaseLocation = AnalyticsConstantEvents.Locations.NoMoreMoves;
        MatchManager.Instance.preLoosePopUpShowCount = 3;
        AnalyticService.RealPaymentSuccessful(new PurchaseData { BFG_PURCHASE_OBJECT_USER_INFO_KEY = new PurchaseData.UserInfo { productInfo = new PurchaseData.ProductInfo() } });

        Assert.Equal("NoMoreMoves_3", Event("Purchases")["previousLocationName"]);
        Assert.Equal(3, Event("Purchases")["level"]);
    }

    [Fact]
    public void SpentResourcesLeaveOutFreeAbilitiesAndAddFiveMoves()
    {
        MatchManager.Instance.UsedBoosters = new Dictionary<GeneralItemId, int>
        {
            [GeneralItemId.LevelAbility] = 2, [GeneralItemId.BombBooster] = 0, [GeneralItemId.Eraser] = 1, [GeneralItemId.ColorMagnet] = 1
        };
        MatchManager.Instance.idTutorialOpenAbility = GeneralItemId.Eraser;
        MatchManager.Instance.usedStep5 = 2;
        AnalyticService.EndProgressionEvent(false);

        Assert.Equal(new Dictionary<string, int> { ["ColorMagnet"] = 1, ["steps5"] = 2 }, Progression("EndProgressionEvent:level_4").Spent);
        Assert.Empty(Progression("EndProgressionEvent:level_4").Earned);
    }

    [Fact]
    public void AnalyticsStartWithTheRaveIdOnceRaveIsReady()
    {
        foreach (var raveFirst in new[] { true, false })
        {
            var fresh = new AssemblyLoadContext("fresh", true);
            var stubs = fresh.LoadFromAssemblyPath(typeof(Host).Assembly.Location);
            var game = fresh.LoadFromAssemblyPath(typeof(GameManager).Assembly.Location);
            var analytics = stubs.GetType("DevToDev.Analytics");
            Func<object> appId = () => analytics.GetProperty("AppId").GetValue(null);
            Action signIn = () => stubs.GetType("RaveInitialize").GetMethod("Initialize").Invoke(null, null);

            if (raveFirst)
                signIn();
            RuntimeHelpers.RunClassConstructor(game.GetType("AnalyticService").TypeHandle);
            Assert.Equal(raveFirst, appId() != null);
            if (!raveFirst)
                signIn();

            Assert.Equal("YOUR_DEVTODEV_APP_ID", appId());
            var user = stubs.GetType("RaveUsersManager").GetProperty("Current").GetValue(null);
            Assert.Equal(user.GetType().GetField("raveId").GetValue(user), analytics.GetProperty("UserId").GetValue(null));
            fresh.Unload();
        }
    }
}
