/*
 * Forwards game events to analytics services. Most public methods chain Add calls on a new
 * DevToDevParamsWrapper, adding version, level, CDN revision and event-specific fields, then pass
 * its EventParams to DevToDev.Analytics.CustomEvent. Several also send the event to
 * Taxonomy.SendEvent or FacebookEventsManager. All data is read at call time from game singletons
 * such as PlayerProgressManager, MatchManager, CrownRushManager and PurchasesController, so each
 * method needs the instances it reads to exist. The shared state is _sessionDuration, which
 * SessionOn writes and SessionOff reads, and MatchManager.Instance.location, which the booster
 * methods may rewrite.
 */
using DevToDev;
using TelreVex.MagicBakery;
using System;
using System.Collections.Generic;
using UnityEngine;
using AccrualType = DevToDev.AccrualType;
using Analytics = DevToDev.Analytics;
using Debug = UnityEngine.Debug;
using static ServerJsonModels;

/// <summary>
/// Because the class is static, its static constructor runs once, on first access to any member,
/// before that member runs.
/// </summary>
public static class AnalyticService
{

    /// <summary>
    /// These two constants reach DevToDev only through AppIdDevToDev and SecretKeyDevToDev, which
    /// InitializeAnalitics passes to Analytics.Initialize.
    /// </summary>
    private const string DEV_TO_DEV_APP_ID_Prod = "YOUR_DEVTODEV_APP_ID";
    private const string DEV_TO_DEV_SECRET_KEY_Prod = "YOUR_DEVTODEV_SECRET_KEY";

    /// <summary>
    /// Holds Time.time, truncated to whole seconds, from the last SessionOn call. SessionOff
    /// subtracts it from the current Time.time. If SessionOff runs before any SessionOn, this is
    /// still 0 and the duration becomes the time since startup.
    /// </summary>
    static float _sessionDuration;

    /// <summary>
    /// If Rave is not ready yet, InitializeAnalitics is subscribed to RaveInitialized instead of
    /// being called. This means DevToDev is only set up after the Rave user exists, so the user id
    /// can be read from RaveUsersManager. If Rave is already ready, initialization happens at once.
    /// </summary>
    static AnalyticService()
    {
        if (!RaveInitialize.isInitRave)
            RaveInitialize.RaveInitialized += InitializeAnalitics;
        else
            InitializeAnalitics();
    }

    /// <summary>
    /// This property and SecretKeyDevToDev return the _Prod constants unconditionally.
    /// </summary>
    static string AppIdDevToDev
    {
        get
        {
            return DEV_TO_DEV_APP_ID_Prod;
        }
    }

    static string SecretKeyDevToDev
    {
        get
        {
            return DEV_TO_DEV_SECRET_KEY_Prod;
        }
    }

    /// <summary>
    /// UserId is only assigned when raveId is non-null and non-empty. Otherwise it is left unset.
    /// The application version comes from Unity's Application.version, and SDK logging is switched
    /// off before Initialize is called.
    /// </summary>
    static void InitializeAnalitics()
    {
        if (!string.IsNullOrEmpty(RaveUsersManager.Current.raveId))
        { Analytics.UserId = RaveUsersManager.Current.raveId; }
        DevToDev.Analytics.ApplicationVersion = Application.version;
        DevToDev.Analytics.SetActiveLog(false);
        DevToDev.Analytics.Initialize(AnalyticService.AppIdDevToDev, AnalyticService.SecretKeyDevToDev);
    }

    
    /// <summary>
    /// This is a custom session event, separate from StartSession and EndSession, which call the
    /// SDK's own session API.
    /// </summary>
    public static void SessionOn()
    {
        DevToDev.Analytics.CustomEvent("SessionON", new DevToDevParamsWrapper().
                                        AddIncreasedCurrentLevel().AddCDNRevision().AddVersion().EventParams);
        // The start time is truncated before it is stored. For example, Time.time 12.7 is stored
        // as 12.
        _sessionDuration = (int)Time.time;
    }

    /// <summary>
    /// The duration is the elapsed Time.time since SessionOn, truncated. For example, with a start
    /// of 12 and a current time of 95.3, duration is (int)83.3, which is 83.
    /// </summary>
    public static void SessionOff()
    {
        DevToDev.Analytics.CustomEvent("SessionOFF", 
                                            new DevToDevParamsWrapper().
                                            AddIncreasedCurrentLevel().AddCDNRevision().AddLivesCount().
                                            AddParam("duration", (int)(Time.time - _sessionDuration)).AddVersion().EventParams);
    }

    public static void StartSession()
    {
        DevToDev.Analytics.StartSession();
    }

    public static void EndSession()
    {
        DevToDev.Analytics.EndSession();
    }

    /// <summary>
    /// Ids of zero or below are ignored. Both the DevToDev tutorial step and the Taxonomy step are
    /// sent only in NORMAL play mode. That check reads MatchManager.Instance.playModeWidget, so a
    /// match manager must exist.
    /// </summary>
    public static void TutorialState(int id)
    {
        if (id <= 0)
            return;
        if(MatchManager.Instance.playModeWidget.GetCurrentPlayMode == PlayModeEnums.NORMAL)
        {
            DevToDev.Analytics.Tutorial(id);
            Taxonomy.SendEvent(TaxonomyEventData.TutorialStep(id, true));
        }

    }
    /// <summary>
    /// Unlike TutorialState, there is no play-mode check. The id goes out as a "Tutorials" custom
    /// event with only id and version.
    /// </summary>
    public static void CustomTutorial(int id)
    {
        if (id<=0)
        return;        
        DevToDev.Analytics.CustomEvent("Tutorials", new DevToDevParamsWrapper().AddParam("id", id).AddVersion().EventParams);
    }

    /// <summary>
    /// The location is matched by string equality against enum member names. Any other name gets
    /// only the base fields and screen_name.
    /// </summary>
    public static void ScreenEnter(string location)
    {
        var analytic = new DevToDevParamsWrapper().
                            AddIncreasedCurrentLevel().AddVersion().
                            AddParam("screen_name", location);
        if (location.Equals(AnalyticsConstantEvents.Locations.NoMoreLives.ToString()))
        {
            // bool.ToString yields "True" when the player has zero lives and "False" otherwise.
            // That string becomes the button parameter.
            bool isCloseFrame = PlayerProgressManager.Instance.LivesGetCurrentCount() == 0;
            analytic.AddParam("button", isCloseFrame.ToString());
        }
        if (location.Equals(AnalyticsConstantEvents.Locations.CrownRush.ToString()))
        {
            // crown_level is added only while crown rush is enabled. This same gate is repeated in
            // the level, prelose and event-window methods.
            if (GeneralPlayerPrefs.crEnabled)
                analytic.AddParam("crown_level", CrownRushManager.Instance.CurrentLevel);
        }
        DevToDev.Analytics.CustomEvent("ScreenEnter",analytic.EventParams);
    }

    public static void PrelosePopUpEnter()
    {
        DevToDevParamsWrapper analytic = new DevToDevParamsWrapper().AddIncreasedCurrentLevel().
            AddCDNRevision().AddVersion();
        if (GeneralPlayerPrefs.crEnabled)
            analytic.AddParam("crown_level", CrownRushManager.Instance.CurrentLevel);
        // sequence_number is the stored fail counter from player progress, read as it stands when
        // the popup opens.
        analytic.AddParam("sequence_number", PlayerProgressManager.Instance.progress.failLev.count);
        DevToDev.Analytics.CustomEvent("PreloseWindow", analytic.EventParams);
    }

    /// <summary>
    /// This method and EventExpired build the same payload and differ only in event name. When
    /// crown rush is disabled, neither sends name or crown_level.
    /// </summary>
    public static void EventAvailable()
    {
        var analytic = new DevToDevParamsWrapper().AddIncreasedCurrentLevel().AddCDNRevision().AddVersion();
        if (GeneralPlayerPrefs.crEnabled) 
        {
            analytic.AddParam("name", AnalyticsConstantEvents.Locations.CrownRush.ToString());
            analytic.AddParam("crown_level", CrownRushManager.Instance.CurrentLevel);
        }
        DevToDev.Analytics.CustomEvent("EventAvailable", analytic.EventParams);
    }

    public static void EventExpired()
    {
        var analytic = new DevToDevParamsWrapper().AddIncreasedCurrentLevel().AddCDNRevision().AddVersion();
        if(GeneralPlayerPrefs.crEnabled)
        {
            analytic.AddParam("name", AnalyticsConstantEvents.Locations.CrownRush.ToString());
            analytic.AddParam("crown_level", CrownRushManager.Instance.CurrentLevel);
        }
        DevToDev.Analytics.CustomEvent("EventExpired", analytic.EventParams);
    }
    
    public static void SendNotificationsState()
    {
        // The notification flag becomes a user property set to the string "On" or "Off" instead of
        // a custom event.
        string status = PlayerProgressManager.Instance.progress.projectSettings.notification ? "On" : "Off";
        DevToDev.Analytics.ActiveUser.SetUserData("notificationAvaliable", status);
    }

    public static void SendGoldBalance()
    {
        // The coin balance is sent as its decimal string, for example 250 becomes "250".
        string state = PlayerProgressManager.Instance.progress.coins.ToString();
        DevToDev.Analytics.ActiveUser.SetUserData("goldBalance", state);
    }

    
    /// <summary>
    /// The Source and Campaign fields are filled with the literal strings "channel" and "campaign".
    /// </summary>
    public static void SendReferralSource()
    {
        var extraParams = new Dictionary<DevToDev.ReferralProperty, string>();
        extraParams.Add(DevToDev.ReferralProperty.Source, "channel");
        extraParams.Add(DevToDev.ReferralProperty.Campaign, "campaign");
        Analytics.Referral(extraParams);
    }

    public static void PromotionEnter(string id)
    {
        // The payer type is computed once, so Taxonomy and DevToDev receive the same value.
        string type = PlayerProgressManager.Instance.GetTypePayerUser().ToString();
        Taxonomy.SendEvent(TaxonomyEventData.PromoStartEvent(id, type));
        DevToDevParamsWrapper analytic = new DevToDevParamsWrapper()
                                               .AddParam("id", id)
                                               .AddParam("type", type)
                                               .AddVersionAndCurrentLevel();
        DevToDev.Analytics.CustomEvent("PromotionEnter", analytic.EventParams);
    }

    /// <summary>
    /// The play mode is taken as an argument instead of being read from playModeWidget. The
    /// DevToDev event is limited to NORMAL mode, while the Taxonomy LevelStart is sent in every
    /// mode.
    /// </summary>
    public static void LevelStart(PlayModeEnums playMode)
    {
        if (playMode == PlayModeEnums.NORMAL)
        {
            var analytic = new DevToDevParamsWrapper().
                AddVersion().AddIncreasedCurrentLevel()
                .AddCDNRevision();
            if (GeneralPlayerPrefs.crEnabled)
                analytic.AddParam("crown_level", CrownRushManager.Instance.CurrentLevel);
           DevToDev.Analytics.CustomEvent("LevelStart",analytic.EventParams);
        }
        Taxonomy.SendEvent(TaxonomyEventData.LevelStart());
    }

    /// <summary>
    /// The DevToDev LevelFail event is limited to NORMAL mode. The 5-moves report and the Taxonomy
    /// "fail" end run in every mode.
    /// </summary>
    public static void LevelFail()
    {
        if (MatchManager.Instance.playModeWidget.GetCurrentPlayMode == PlayModeEnums.NORMAL)
        {
            var analytic = new DevToDevParamsWrapper().
                                AddVersion().AddIncreasedCurrentLevel().AddLevelStat(true, false, true).AddCDNRevision();
            if (GeneralPlayerPrefs.crEnabled)
                analytic.AddParam("crown_level", CrownRushManager.Instance.CurrentLevel);
            DevToDev.Analytics.CustomEvent("LevelFail",analytic.EventParams);
        }
        // Reports bought extra moves with isWin false. Buy5Moves multiplies this unit price by
        // usedStep5.
        if (IsBought5Steps())
            Buy5Moves(PurchasesController.Instance.ItemPrice(PopupNames.steps5), false);
        Taxonomy.SendEvent(TaxonomyEventData.LevelEnd("fail"));
    }

    /// <summary>
    /// Mirrors LevelFail, with these differences: it uses AddVersionAndCurrentLevel, adds the star
    /// count, sends the event under the name "LevelComplited", and calls Buy5Moves with isWin true.
    /// </summary>
    public static void LevelCompleted()
    {
        if (MatchManager.Instance.playModeWidget.GetCurrentPlayMode == PlayModeEnums.NORMAL)
        {
            var analytic = new DevToDevParamsWrapper()
                                    .AddVersionAndCurrentLevel()
                                    .AddLevelStat(true, true, false)
                                    .AddParam("starsNumber", ScoreManager.Instance.starSystem.GetCountStars())
                                    .AddCDNRevision();
            if (GeneralPlayerPrefs.crEnabled)
                analytic.AddParam("crown_level", CrownRushManager.Instance.CurrentLevel);
            DevToDev.Analytics.CustomEvent("LevelComplited",analytic.EventParams);
        }
        if (IsBought5Steps())
            Buy5Moves(PurchasesController.Instance.ItemPrice(PopupNames.steps5), true);
        Taxonomy.SendEvent(TaxonomyEventData.LevelEnd("win"));
    }

    /// <summary>
    /// No 5-moves report is sent here. The Taxonomy end reason is "close_app" and is sent in every
    /// mode.
    /// </summary>
    public static void LevelDepartures()
    {
        if (MatchManager.Instance.playModeWidget.GetCurrentPlayMode == PlayModeEnums.NORMAL)
        {
            var analytic = new DevToDevParamsWrapper().
            AddVersion().AddIncreasedCurrentLevel().AddLevelStat(false, true, true).AddCDNRevision();
            if (GeneralPlayerPrefs.crEnabled)
                analytic.AddParam("crown_level", CrownRushManager.Instance.CurrentLevel);
            DevToDev.Analytics.CustomEvent("LevelDepartures",
                                        analytic.EventParams);
        }
        Taxonomy.SendEvent(TaxonomyEventData.LevelEnd("close_app"));
        
    }

    /// <summary>
    /// The same price is sent twice: to DevToDev as the pencils parameter of "PencilsSpend", and to
    /// Taxonomy as a "soft" economy event keyed by pictureId.
    /// </summary>
    public static void BuyPicture(string pictureId, int price)
    {
        var analytic = new DevToDevParamsWrapper().
            AddVersion().AddIncreasedCurrentLevel().AddParam("pencils", price).
            AddParam("pictureID", pictureId);
        DevToDev.Analytics.CustomEvent("PencilsSpend", analytic.EventParams);
        Taxonomy.SendEvent(TaxonomyEventData.EconomyEvent("soft", true, price, pictureId, 0));
    }

    /// <summary>
    /// Uses AddVersionAndCurrentLevel. PictureOpen and StartPictureEditor use AddVersion plus
    /// AddIncreasedCurrentLevel instead.
    /// </summary>
    public static void OpenPictureFeed(string pictureId)
    {
        var analytic = new DevToDevParamsWrapper().AddVersionAndCurrentLevel().
            AddParam("pictureID", pictureId);
        DevToDev.Analytics.CustomEvent("PicturesOpen",analytic.EventParams);
    }

    public static void StartPictureEditor(string pictureId)
    {
        var analytic = new DevToDevParamsWrapper().
            AddVersion().AddIncreasedCurrentLevel().
            AddParam("pictureID", pictureId);
        DevToDev.Analytics.CustomEvent("StartPictureEditor", analytic.EventParams);
    }

    public static void PictureOpen(string pictureId)
    {
        var analytic = new DevToDevParamsWrapper().
            AddVersion().AddIncreasedCurrentLevel().
            AddParam("pictureID", pictureId);
        DevToDev.Analytics.CustomEvent("PictureOpen", analytic.EventParams);
    }

    /// <summary>
    /// isPublished is sent as 1 or 0 through Convert.ToInt32. duration and percents are passed
    /// through unchanged.
    /// </summary>
    public static void EndPictureEditor(string pictureId, bool isPublished, int duration, int percents)
    {
        var analytic = new DevToDevParamsWrapper().
            AddVersion().AddIncreasedCurrentLevel().
            AddParam("pictureID", pictureId).
            AddParam("duration", duration).
            AddParam("isPublished", Convert.ToInt32(isPublished)).
            AddParam("progressBar", percents);
        DevToDev.Analytics.CustomEvent("EndPictureEditor", analytic.EventParams);
    }

    public static void ColoringChestOpened(int packID)
    {
        var analytic = new DevToDevParamsWrapper().
            AddVersion().AddIncreasedCurrentLevel().AddCDNRevision().
            AddParam("packID", packID);
        DevToDev.Analytics.CustomEvent("ColoringChestOpened", analytic.EventParams);
    }
    /// <summary>
    /// Покупка бустеров
    /// </summary>
    /// <param name="typeItem"> Тип предмета</param>
    /// <param name="amount"> Количество</param>
    /// <param name="currency"> Потрачено</param>
    public static void BuyBoosters(string typeItem, int amount, int currency)
    {
        // A positive currency counts as a purchase: it records a Purchased accrual and sends the
        // BuyBoosters event. Zero or negative currency only records an Earned accrual. The
        // Taxonomy powerup event is sent in both cases.
        if (currency > 0)
        {
            Analytics.CurrencyAccrual(amount, typeItem, AccrualType.Purchased);
            var analytic = new DevToDevParamsWrapper().AddItem(typeItem, amount).AddVersion().
                AddIncreasedCurrentLevel().AddParam("сurrencySpend", currency).AddCDNRevision();
            // This is a substring match, so any item whose id string contains one of these three
            // names gets locationName. "ColorBombBooster" also contains "BombBooster".
            if (typeItem.Contains(GeneralItemId.ColorBombBooster.ToString())
                || typeItem.Contains(GeneralItemId.BombBooster.ToString())
                || typeItem.Contains(GeneralItemId.LineBooster.ToString()))
            {
                Debug.Log("BuyBoosters " + MatchManager.Instance.location);
                analytic.AddParam("locationName", MatchManager.Instance.location.ToString());
            }
            DevToDev.Analytics.CustomEvent("BuyBoosters",analytic.EventParams);
        }
        else
            Analytics.CurrencyAccrual(amount, typeItem, AccrualType.Earned);
        Taxonomy.SendEvent(TaxonomyEventData.EconomyEvent("powerup", false, amount, typeItem, 0));
    }

    /// <summary>
    /// Использование бустеров
    /// </summary>
    /// <param name="typeItem">Тип предмета</param>
    /// <param name="amount">Количество</param>
    public static void BoosterSpend(GeneralItemId typeItem, int amount)
    {
        var analytic = new DevToDevParamsWrapper().
            AddVersion().AddIncreasedCurrentLevel().AddItem(typeItem.ToString(), amount).
            AddCDNRevision();
        // Eraser and ColorMagnet are reported as "Ability" without a location. Every other item is
        // a "Power-up" and carries the current MatchManager location.
        switch (typeItem)
        {
            case GeneralItemId.Eraser:
            case GeneralItemId.ColorMagnet:
                analytic.AddParam("booster", "Ability");
                break;
            default:
                analytic.AddParam("booster", "Power-up");
                analytic.AddParam("locationName", MatchManager.Instance.location.ToString());
                Debug.Log("BoosterSpend: " + MatchManager.Instance.location.ToString());
                break;
        }
        DevToDev.Analytics.CustomEvent("BoostersSpend",analytic.EventParams);
        Taxonomy.SendEvent(TaxonomyEventData.EconomyEvent("powerup", true, amount, typeItem.ToString(), 0));
        // After the events are sent, a QuickTip location is moved to PreStart. Later calls then
        // report PreStart unless something sets the location again.
        if (MatchManager.Instance.location.Equals(AnalyticsConstantEvents.Locations.QuickTip))
            MatchManager.Instance.location = AnalyticsConstantEvents.Locations.PreStart;
    }

    /// <summary>
    /// Использование бустера в бесконечном количестве
    /// </summary>
    /// <param name="typeItem">Тип бустера</param>
    public static void InfinityBoosterSpend(GeneralItemId typeItem)
    {
        // Nothing is sent unless the unlimited period ends after the current UTC time and the
        // stored booster matches typeItem. An expired or different booster produces no event.
        if (PlayerProgressManager.Instance.progress.infinityBooster.unlimitedBoosterEnding > DateTime.UtcNow &&
           PlayerProgressManager.Instance.progress.infinityBooster.booster.Equals(typeItem))
        {

            // The remaining time is the difference between the two DateOptions timestamps. It is
            // narrowed to int for the event and for Taxonomy.
            long timeOut = DateOptions.ConvertToTimestamp(PlayerProgressManager.Instance.progress.infinityBooster.unlimitedBoosterEnding) -
                DateOptions.ConvertToTimestamp(DateTime.UtcNow);
            int duration = (int)timeOut;
            var analytic = new DevToDevParamsWrapper().
            AddVersion().AddIncreasedCurrentLevel().AddItem(typeItem.ToString(), 1).
            AddCDNRevision();
            // A None location is replaced with PreStart before the switch below reads it, so a
            // power-up never reports None here. The change persists on MatchManager.
            if (MatchManager.Instance.location.Equals(AnalyticsConstantEvents.Locations.None))
                MatchManager.Instance.location = AnalyticsConstantEvents.Locations.PreStart;
            switch (typeItem)
            {
                case GeneralItemId.Eraser:
                case GeneralItemId.ColorMagnet:
                    analytic.AddParam("booster", "Ability");
                    break;
                default:
                    analytic.AddParam("booster", "Power-up");
                    analytic.AddParam("locationName", MatchManager.Instance.location.ToString());
                    break;
            }
            // The remaining duration is sent as a string parameter. The item count above is fixed
            // at 1, because an unlimited booster is counted one use at a time.
            analytic.AddParam("unlim_booster", duration.ToString());
            DevToDev.Analytics.CustomEvent("BoostersSpend", analytic.EventParams);
            // Taxonomy receives the remaining duration as its amount, not the count of 1.
            Taxonomy.SendEvent(TaxonomyEventData.EconomyEvent("powerup", true, duration, typeItem.ToString(), 0));
            if (MatchManager.Instance.location.Equals(AnalyticsConstantEvents.Locations.QuickTip))
                MatchManager.Instance.location = AnalyticsConstantEvents.Locations.PreStart;
        }
    }

    public static void RefillLives(int currency)
    {
        var analytic = new DevToDevParamsWrapper().
            AddVersion().AddIncreasedCurrentLevel().AddCDNRevision().
            AddParam("сurrencySpend", currency);
        Analytics.CustomEvent("LivesRefill", analytic.EventParams);
    }

    public static void SlotMachineUsage(bool isFree, int currency, string reward)
    {
        var analytic = new DevToDevParamsWrapper().
            AddVersionAndCurrentLevel().AddParam("сurrencySpend", isFree ? 0 : currency).
            AddParam("spin", isFree ? "free" : "paid").AddParam("reward", reward);
        Analytics.CustomEvent("SlotMachineUsage", analytic.EventParams);
    }

    public static void Buy5Moves(int currency, bool isWin)
    {
        // The spend is the unit price times usedStep5. For example, a price of 9 with usedStep5 of
        // 3 gives сurrencySpend 27 and sequenceNumber 3.
        DevToDevParamsWrapper analytic = new DevToDevParamsWrapper().
            AddVersion().AddParam("сurrencySpend", currency * MatchManager.Instance.usedStep5).
            AddParam("sequenceNumber", MatchManager.Instance.usedStep5).AddParam("result", isWin ? "win" : "lose").
            AddCDNRevision();
        // The level field depends on the outcome: a win adds the current level, and a loss adds
        // the increased current level.
        if (isWin)
            analytic.AddCurrentLevel();
        else
            analytic.AddIncreasedCurrentLevel();
        Analytics.CustomEvent("5Moves", analytic.EventParams);
    }

    /// <summary>
    /// Получение награды
    /// </summary>
    /// <param name="reward">Награда</param>
    /// <param name="location">Локация откуда получена награда</param>
    public static void Reward(List<RewardItem> reward, AnalyticsConstantEvents.Locations location)
    {
        // Bank rewards are first recorded as Purchased currency accruals, one per item. Other
        // locations skip the accrual.
        if (location == AnalyticsConstantEvents.Locations.Bank)
        {
            foreach (RewardItem item in reward)
                Analytics.CurrencyAccrual(item.quantity, item.id.ToString(), AccrualType.Purchased);
        }

        // One CollectReward event is sent per item, so an empty list sends nothing. For
        // ArtPublish, each event also carries the current paint's id.
        foreach (RewardItem rewardPosition in reward)
        {

            DevToDevParamsWrapper analytic = new DevToDevParamsWrapper().
                AddParam("locationName", location.ToString()).AddVersion().
                AddCDNRevision().AddIncreasedCurrentLevel().AddItemQuantity(rewardPosition.id.ToString(), rewardPosition.quantity);

            if (location == AnalyticsConstantEvents.Locations.ArtPublish)
            {
                analytic.AddPictureId(PaintController.Instance.GetCurrentPaint().paintId);
            }
            Analytics.CustomEvent("CollectReward", analytic.EventParams);
        }
    }

    public static void Reward(string reward, int amount, AnalyticsConstantEvents.Locations location)
    {
        if (location == AnalyticsConstantEvents.Locations.Bank)
            Analytics.CurrencyAccrual(amount, reward, AccrualType.Purchased);
        var analytic = new DevToDevParamsWrapper().
            AddParam("locationName", location.ToString()).AddVersion().
            AddCDNRevision().AddIncreasedCurrentLevel().AddItemQuantity(reward, amount);
        // Daily bonus rewards also report the wheel's dailyDay as spinNumber.
        if (location == AnalyticsConstantEvents.Locations.DailyBonus)
        {
            analytic.AddParam("spinNumber", PlayerProgressManager.Instance.progress.wheel.dailyDay);
        }
        Analytics.CustomEvent("CollectReward", analytic.EventParams);
    }

    public static void RealPaymentSuccessful(PurchaseData dataPurchase)
    {
        string locationStr = PurchasesController.Instance.lastPurchaseLocation.ToString();
        // After a NoMoreMoves purchase, the prelose show count is appended. For example, a count
        // of 2 gives "NoMoreMoves_2". A count of 0 leaves the plain name.
        if (PurchasesController.Instance.lastPurchaseLocation == AnalyticsConstantEvents.Locations.NoMoreMoves
                && MatchManager.Instance.preLoosePopUpShowCount > 0)
        {
            locationStr += "_" + MatchManager.Instance.preLoosePopUpShowCount;
        }
        // A null purchase stops here, before any DevToDev or Facebook event is sent.
        if (dataPurchase == null)
            return;
        var analytic = new DevToDevParamsWrapper()
            .AddVersion().AddIncreasedCurrentLevel().AddCDNRevision()
            .AddParam("bundle", dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.productInfo.productID)
            .AddParam("previousLocationName", locationStr)
            .AddParam("sequencePurchaseNumber", PlayerProgressManager.Instance.progress.stats.cashCounter);
        Debug.Log("PURCHASE LOCATION " + PurchasesController.Instance.lastPurchaseLocation);
        // These four locations add the current level on top of the increased current level added
        // above.
        if (PurchasesController.Instance.lastPurchaseLocation == AnalyticsConstantEvents.Locations.NoMoreMoves ||
            PurchasesController.Instance.lastPurchaseLocation == AnalyticsConstantEvents.Locations.LuckySpin ||
            PurchasesController.Instance.lastPurchaseLocation == AnalyticsConstantEvents.Locations.BuyAbility ||
            PurchasesController.Instance.lastPurchaseLocation == AnalyticsConstantEvents.Locations.BuyBooster)
            analytic.AddCurrentLevel();
        // Only the first active promo is checked. Its tier, if positive, is read as seconds and
        // formatted as a TimeSpan string. For example, 3725 becomes "01:02:05".
        List<ServerRealPurchaseData> activePromo = PlayerProgressManager.Instance.GetActivePromo();
        if(activePromo.Count > 0)
        {
            double promoTimer = activePromo[0].tier;
            if (promoTimer > 0.0d)
            {
                analytic.AddParam("timeFromPromotionStart", (TimeSpan.FromSeconds(promoTimer).ToString()));
            }
        }
        DevToDev.Analytics.CustomEvent("Purchases", analytic.EventParams);
        // The price is divided by 100.0f, so 499 is logged as 4.99. The quantity string is parsed
        // by ConvertQuantity, which yields 0 if the string is empty or not a number.
        FacebookEventsManager.LogPurchasedEvent(ConvertQuantity(dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.quantity), 
            dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.receiptType, 
            dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.productInfo.title, 
            dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.productInfo.currency, 
            dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.productInfo.price/100.0f, "successful");
    }

    /// <summary>
    /// This method and RealPaymentFailed log only to Facebook, using the same fields and scaling as
    /// the success path. Each passes its own status string and sends no DevToDev event.
    /// </summary>
    public static void RealPaymentCanceled(PurchaseData dataPurchase)
    {
        FacebookEventsManager.LogPurchasedEvent(ConvertQuantity(dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.quantity),
            dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.receiptType,
            dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.productInfo.title,
            dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.productInfo.currency,
            dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.productInfo.price / 100.0f, "canceled");
    }

    public static void RealPaymentFailed(PurchaseData dataPurchase)
    {
        FacebookEventsManager.LogPurchasedEvent(ConvertQuantity(dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.quantity),
                    dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.receiptType,
                    dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.productInfo.title,
                    dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.productInfo.currency,
                    dataPurchase.BFG_PURCHASE_OBJECT_USER_INFO_KEY.productInfo.price / 100.0f, "failed");
    }

    public static void Install()
    {
        FacebookEventsManager.LogInstallEvent();
    }

    /// <summary>
    /// The three Facebook login events take locationName from FacebookManager.connectLocation. Only
    /// FacebookLoginComplete also notifies Taxonomy.
    /// </summary>
    public static void FacebookLoginStart()
    {
        var analytic = new DevToDevParamsWrapper().AddParam("locationName", FacebookManager.Instance.connectLocation.ToString()).
            AddVersion().AddIncreasedCurrentLevel();
        Analytics.CustomEvent("FacebookLoginStart", analytic.EventParams);
    }

    public static void FacebookLoginFail()
    {
        var analytic = new DevToDevParamsWrapper().AddParam("locationName", FacebookManager.Instance.connectLocation.ToString()).
            AddVersion().AddIncreasedCurrentLevel();
        Analytics.CustomEvent("FacebookLoginFail", analytic.EventParams);
    }

    public static void FacebookLoginComplete()
    {
        var analytic = new DevToDevParamsWrapper().AddParam("locationName", FacebookManager.Instance.connectLocation.ToString()).
            AddVersion().AddIncreasedCurrentLevel();
        Analytics.CustomEvent("FacebookLoginComplete", analytic.EventParams);
        Taxonomy.SendEvent(TaxonomyEventData.FacebookConnected());
    }

    public static void FacebookLogout()
    {
        // Only Taxonomy is notified, and SendEvent gets an explicit false as its second argument.
        Taxonomy.SendEvent(TaxonomyEventData.FacebookLogout(), false);
    }

    public static void FacebookAutoConnect()
    {
        DevToDev.Analytics.CustomEvent("FacebookAutoConnect", 
            new DevToDevParamsWrapper().
            AddVersion().AddIncreasedCurrentLevel().EventParams);
    }

    public static void InviteFriends()
    {
        // The location comes from GetLocation, which prefers the current StateManager state over
        // MatchManager.location.
        var analytic = new DevToDevParamsWrapper().AddParam("locationName", GetLocation().ToString()).
            AddVersion().AddIncreasedCurrentLevel();
        Analytics.CustomEvent("InviteFriends", analytic.EventParams);
    }

    public static void AskFriendsForLives(int friendsCount)
    {
        var analytic = new DevToDevParamsWrapper().AddVersionAndCurrentLevel().AddParam("numberOfFriends", friendsCount);
        Analytics.CustomEvent("AskFriendsForLives", analytic.EventParams);
    }

    public static void SendLives(int friendsCount, AnalyticsConstantEvents.Locations previousLocation = AnalyticsConstantEvents.Locations.None)
    {
        // With the default of None, the location is taken from GetLocation. An explicitly passed
        // location is used as given.
        var analytic = new DevToDevParamsWrapper().AddParam("previousLocationName", (AnalyticsConstantEvents.Locations.None == previousLocation) ? GetLocation().ToString() : previousLocation.ToString()).
            AddVersionAndCurrentLevel().AddParam("numberOfFriends", friendsCount);
        Analytics.CustomEvent("SendLives", analytic.EventParams);
    }

    public static void LevelUp(Dictionary<string, int> nowResources)
    {
        // The level sent is one past the stored currentLevel. For example, currentLevel 4 is
        // reported as 5.
        DevToDev.Analytics.LevelUp(PlayerProgressManager.Instance.progress.currentLevel + 1, nowResources);
    }

    public static void ReceiveLivesFromSocialAsk(int collectedLivesCount)
    {
        var analytic = new DevToDevParamsWrapper().AddVersionAndCurrentLevel().AddParam("numberCollectedLives", collectedLivesCount);
        Analytics.CustomEvent("ReceiveLivesFromSocialAsk", analytic.EventParams);
    }

    public static void InAppPurchase(string purchaseId, int purchaseAmount, int purchasePrice)
    {
        // purchaseId is passed as both the first and second argument, and the currency name is
        // fixed to "coin".
        Analytics.InAppPurchase(purchaseId, purchaseId, purchaseAmount, purchasePrice, "coin");
    }

    public static void StartProgressionEvent()
    {
        if(MatchManager.Instance.playModeWidget.GetCurrentPlayMode == PlayModeEnums.NORMAL)
        {
            // The progression event is keyed by MatchManager.nameConfig. EndProgressionEvent uses
            // the same key, so nameConfig must not change between the two calls.
            Analytics.StartProgressionEvent(MatchManager.Instance.nameConfig, new DevToDev.LocationEventParams());
        }
    }

    public static void EndProgressionEvent(bool isCompleted)
    {
        if (MatchManager.Instance.playModeWidget.GetCurrentPlayMode == PlayModeEnums.NORMAL)
        {
            var usedResources = new Dictionary<string, int>();
            // Builds the spent-resources map from the boosters used in this match, keyed by each
            // booster's name.
            foreach (KeyValuePair<GeneralItemId, int> booster in MatchManager.Instance.UsedBoosters)
            {
                // Three kinds of entry are skipped: LevelAbility, zero counts, and Eraser or
                // ColorMagnet when that ability is the one whose tutorial opened in this match.
                if (booster.Key.Equals(GeneralItemId.LevelAbility) || booster.Value == 0 ||
                    MatchManager.Instance.idTutorialOpenAbility == GeneralItemId.Eraser && booster.Key.Equals(GeneralItemId.Eraser)
                    || MatchManager.Instance.idTutorialOpenAbility == GeneralItemId.ColorMagnet && booster.Key.Equals(GeneralItemId.ColorMagnet))
                {
                    continue;
                }
                usedResources.Add(booster.Key.ToString(), booster.Value);
            }
            // Bought extra moves are added under the steps5 key only if at least one was used.
            if (MatchManager.Instance.usedStep5 > 0)
                usedResources.Add(GeneralItemId.steps5.ToString(), MatchManager.Instance.usedStep5);
            // The pencil reward is looked up by indexing levelRewards with the stored
            // currentLevel. This lookup runs even when the level was not completed.
            int earnedPencils = PlayerProgressManager.Instance.ProgressionRewards.levelRewards[PlayerProgressManager.Instance.progress.currentLevel].reward.paintPoints;
            int earnedStars = PlayerProgressManager.Instance.progress.lastLevelResult.stars;
            var earnedResources = new Dictionary<string, int>();
            // Earned resources stay empty on failure. On completion they hold pencils and
            // starsNumber.
            if (isCompleted)
            {
                earnedResources.Add("pencils", earnedPencils);
                earnedResources.Add("starsNumber", earnedStars);
            }

            var param = new DevToDev.LocationEventParams();
            param.SetSuccessfulCompletion(isCompleted);
            param.SetSpent(usedResources);
            // The duration is seconds since level load minus the match's start stamp, truncated.
            // For example, 130.8 minus 10.2 gives 120.
            param.SetDuration((long)(Time.timeSinceLevelLoad - MatchManager.Instance.activityStartTimestamp));
            param.SetEarned(earnedResources);

            Analytics.EndProgressionEvent(MatchManager.Instance.nameConfig, param);
        }
    }

    /// <summary>
    /// Returns 0 for null, empty or unparsable input, because float.TryParse sets value to 0 when
    /// it fails. Parsing uses the current culture.
    /// </summary>
    static float ConvertPrice(string productPrice)
    {
        float value = 0;
        if (!string.IsNullOrEmpty(productPrice))
        {
            float.TryParse(productPrice, out value);
        }
        return value;
    }

    /// <summary>
    /// Works the same way for integers. For example, "3" gives 3, while "" or "x" give 0.
    /// </summary>
    static int ConvertQuantity(string quantityProduct)
    {
        int value = 0;
        if(!string.IsNullOrEmpty(quantityProduct))
        {
            int.TryParse(quantityProduct, out value);
        }
        return value;
    }

    /// <summary>
    /// Shared by LevelFail and LevelCompleted to decide whether a 5-moves report is due.
    /// </summary>
    public static bool IsBought5Steps()
    {
        return MatchManager.Instance.usedStep5 > 0;
    }

    /// <summary>
    /// Four state types map to fixed locations. Every other state falls back to whatever
    /// MatchManager.location currently holds.
    /// </summary>
    static AnalyticsConstantEvents.Locations GetLocation()
    {
        StateType currentStateType = StateManager.Instance.currentState;

        if (currentStateType == StateType.LevelStart)
            return AnalyticsConstantEvents.Locations.PreStart;
        if (currentStateType == StateType.NoMoreLives)
            return AnalyticsConstantEvents.Locations.NoMoreLives;
        if (currentStateType == StateType.LevelPrelose)
            return AnalyticsConstantEvents.Locations.PreLoose;
        if (currentStateType == StateType.Bank)
            return AnalyticsConstantEvents.Locations.Bank;

        return MatchManager.Instance.location;
    }
}
