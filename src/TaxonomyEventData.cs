/*
 * Builds event records through private Create, which sets category, type, action, name and value
 * and stamps eventLevel with the player's current level. Each public factory picks its constants,
 * then adds entries to eventData. EconomyEvent replaces the stamped level with its own argument,
 * and the level factories go through Level, which names the event after the level being played.
 */
using System.Collections.Generic;

/// <summary>
/// One Taxonomy event, as bfgGameReporting takes it. Each factory fills it from TaxonomyConsts and
/// the player's level.
/// </summary>
public class TaxonomyEventData
{
    public string eventAction;
    public int eventValue;
    public int eventLevel;
    public string eventCategory;
    public string eventType;
    public string eventName;
    public Dictionary<string, string> eventData = new Dictionary<string, string>();

    private static TaxonomyEventData Create(string category, string type, string action, string name, int value)
    {
        return new TaxonomyEventData
        {
            eventCategory = category,
            eventType = type,
            eventAction = action,
            eventName = name,
            eventValue = value,
            eventLevel = PlayerProgressManager.Instance.progress.currentLevel
        };
    }

    /// <summary>
    /// Session events have no type or name; only the action tells a start from an end.
    /// </summary>
    public static TaxonomyEventData SessionStatusChange(bool isStarted)
    {
        return Create(TaxonomyConsts.CATEGORY_SESSION, "", isStarted ? TaxonomyConsts.ACTION_START : TaxonomyConsts.ACTION_END, "", 0);
    }

    public static TaxonomyEventData TutorialStep(int id, bool isCompleted)
    {
        // The step id is used three times: as name, as value and under the tutorial group; step 4
        // completed gives ACTION_END, name "4", value 4.
        var data = Create(TaxonomyConsts.CATEGORY_TUTORIAL, "", isCompleted ? TaxonomyConsts.ACTION_END : TaxonomyConsts.ACTION_START, id.ToString(), id);
        data.eventData[TaxonomyConsts.JSON_GROUP_TUTORIAL] = id.ToString();
        return data;
    }

    public static TaxonomyEventData FacebookConnected()
    {
        return Create(TaxonomyConsts.CATEGORY_SOCIAL, TaxonomyConsts.TYPE_CONNECT, TaxonomyConsts.ACTION_LOGIN, TaxonomyConsts.SocialServices.facebook.ToString(), 0);
    }

    public static TaxonomyEventData FacebookLogout()
    {
        return Create(TaxonomyConsts.CATEGORY_SOCIAL, TaxonomyConsts.TYPE_CONNECT, TaxonomyConsts.ACTION_LOGOUT, TaxonomyConsts.SocialServices.facebook.ToString(), 0);
    }

    public static TaxonomyEventData PromoStartEvent(string id, string type)
    {
        // The promo id becomes the event name, and its type goes under the user-stats group.
        var data = Create(TaxonomyConsts.CATEGORY_IAP, TaxonomyConsts.TYPE_PREMIUM, TaxonomyConsts.ACTION_START, id, 0);
        data.eventData[TaxonomyConsts.JSON_GROUP_USERSTATS] = type;
        return data;
    }

    public static TaxonomyEventData LevelStart()
    {
        return Level(TaxonomyConsts.ACTION_START, "");
    }

    /// <summary>
    /// The cause is one of the CAUSE_ values: win, fail, close_app.
    /// </summary>
    public static TaxonomyEventData LevelEnd(string cause)
    {
        return Level(TaxonomyConsts.ACTION_END, cause);
    }

    public static TaxonomyEventData EconomyEvent(string type, bool isSpend, int amount, string item, int level)
    {
        var data = Create(TaxonomyConsts.CATEGORY_ECONOMY, type, isSpend ? TaxonomyConsts.ACTION_SPEND : TaxonomyConsts.ACTION_COLLECT, item, amount);
        // Replaces the level Create took from progress, so the caller's level is the one reported.
        data.eventLevel = level;
        data.eventData[TaxonomyConsts.JSON_GROUP_TRANSACTION] = item;
        return data;
    }

    /// <summary>
    /// A level's events carry the level played, one above the levels completed.
    /// </summary>
    private static TaxonomyEventData Level(string action, string cause)
    {
        // With currentLevel 7 the name is FTUE_LEVEL followed by 8, and the value stays 0.
        var data = Create(TaxonomyConsts.CATEGORY_PLEVEL, TaxonomyConsts.TYPE_LEVEL, action, TaxonomyConsts.FTUE_LEVEL + (PlayerProgressManager.Instance.progress.currentLevel + 1), 0);
        data.eventData[TaxonomyConsts.JSON_GROUP_LOCATION] = TaxonomyConsts.LOCATIONS_TYPE_PROGRESSION;
        // Empty for LevelStart; the end cause for LevelEnd.
        data.eventData[TaxonomyConsts.JSON_GROUP_PROGRESS] = cause;
        return data;
    }
}
