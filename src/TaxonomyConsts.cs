/*
 * Holds the string constants that analytics events are built from: short keys for the event
 * record, and category, type and action values. It also covers data-group names, location and
 * currency names, end causes and first-time-user-experience step names. Taxonomy derives from this
 * class, so it can use these names without qualifying them.
 */
using UnityEngine;

public class TaxonomyConsts
{

    /// <summary>
    /// Member names are lower-case, so ToString on a value already gives the lower-case name.
    /// </summary>
    public enum SocialServices
    {
        facebook,
        googleplus,
        email
    };

    //SessionQA
    public const string SESSION_QA_KEY = "YOUR_SESSION_QA_KEY";
    //Taxonomy event keys
    public const string EVENT_KEY_CATEGORY = "st1";
    /// <summary>
    /// Together with EVENT_KEY_CATEGORY, the constant names pair each short key with a field of one
    /// event record: category st1, type st2, action st3, then name, level, value and the data map.
    /// </summary>
    public const string EVENT_KEY_TYPE = "st2";
    public const string EVENT_KEY_ACTION = "st3";
    public const string EVENT_KEY_NAME = "n";
    public const string EVENT_KEY_LEVEL = "l";
    public const string EVENT_KEY_VALUE = "v";
    public const string EVENT_KEY_DATA = "data";
    //Event Category types
    public const string CATEGORY_PROGRESSION = "progression";
    public const string CATEGORY_DOWNLOAD = "download";
    public const string CATEGORY_TUTORIAL = "tutorial";
    public const string CATEGORY_SOCIAL = "social";
    public const string CATEGORY_ECONOMY = "economy";

    public const string CATEGORY_SESSION = "session";
    public const string CATEGORY_PLEVEL = "plevel";
    public const string CATEGORY_IAP = "iap";
    public const string CATEGORY_CAT = "cat";
    public const string CATEGORY_BAKERY = "bakery";
    public const string CATEGORY_FTUE = "ftue";
    public const string CATEGORY_ABTESTS = "abtest";
    public const string CATEGORY_DURATION_EVENT = "durational_event";
    //Event Type
    public const string TYPE_WORLD = "world";
    public const string TYPE_LEVEL = "level";
    /// <summary>
    /// TYPE_PREMIUM and TYPE_POWERUP are the two types that Taxonomy.SendTaxonomyReward chooses
    /// between, premium for coins and powerup for every other reward id.
    /// </summary>
    public const string TYPE_PREMIUM = "premium";
    public const string TYPE_SOFT = "soft";
    public const string TYPE_POWERUP = "powerup";
    public const string TYPE_STEP5 = "step5";
    public const string TYPE_CONNECT = "connect";

    //Event Action types
    public const string ACTION_START = "start";
    public const string ACTION_END = "end";
    public const string ACTION_LOGIN = "login";
    public const string ACTION_LOGOUT = "logout";
    public const string ACTION_SPEND = "spend";
    public const string ACTION_COLLECT = "collect";
    public const string ACTION_REMOVE = "remove";
    public const string ACTION_SKIP = "skip";
    public const string ACTION_QUIT = "quit";

    /// <summary>
    /// These are group names for the event's data map. Most are lower-case, but the FDP and
    /// progress groups use mixed case, so the exact strings matter wherever they are matched.
    /// </summary>
    public const string JSON_GROUP_STANDARD = "standard";
    public const string JSON_GROUP_LOCATION = "location";
    public const string JSON_GROUP_USERSTATS = "userstats";
    public const string JSON_GROUP_INVENTORY = "inventory";
    public const string JSON_GROUP_FLAGS = "flags";
    public const string JSON_GROUP_ABTEST = "abtest";
    public const string JSON_GROUP_FTUE = "ftue";
    public const string JSON_GROUP_TUTORIAL = "tutorial";
    public const string JSON_GROUP_REWARD = "reward";
    public const string JSON_GROUP_CLOSENESS = "closeness";
    public const string JSON_GROUP_TRANSACTION = "transaction";
    public const string JSON_GROUP_DOWNLOAD = "download";
    public const string JSON_GROUP_FDP = "FirstDepositPromo";
    public const string JSON_GROUP_PROGRESS = "ProgressState";

    /// <summary>
    /// LOCATIONS_TYPE_PROGRESSION holds the same string as CATEGORY_PROGRESSION, so the two are
    /// told apart only by the field they fill.
    /// </summary>
    public const string LOCATIONS_TYPE_PROGRESSION = "progression";
    public const string LOCATIONS_TYPE_REPLAY = "replay";
    public const string LOCATION_CLASS_MAIN = "main";
    public const string LOCATION_CLASS_SIDE = "side";
    public const string LOCATION_CLASS_LE = "last_episode";

    public const string PREMIUM_COINS = "coins";

    public const string SOFT_PAIN_POINTS = "pencils";
    public const string SOFT_STARS = "stars";

    //FLOW VALUES
    //CAUSE
    public const string CAUSE_WIN = "win";
    public const string CAUSE_ABANDON = "abandon";
    public const string CAUSE_FAIL = "fail";
    public const string CAUSE_CLOSE_APP = "close_app";
    public const string CAUSE_COMPLETE = "complete";

    public const string FTUE_1ST_LOGIN = "1st_login";

    public const string FTUE_PELLARA_LOGO = "pellara_logo";
    public const string FTUE_FC_LOGO = "telrevex_logo";
    public const string FTUE_CDN_DATA_LOADING = "cdn_data_loading";

    public const string FTUE_LOGIN_SCREEN = "login_screen_open";
    public const string FTUE_RAVE_CONNECT = "rave_connect_open";
    public const string FTUE_RAVE_SUCCESS = "rave_status_success";
    public const string FTUE_RAVE_CANCEL = "rave_status_cancel";
    public const string FTUE_RAVE_ERROR = "rave_status_error";
    public const string FTUE_LS_LATER = "later_click";
    public const string FTUE_LS_PLAY = "play_click";

    public const string FTUE_VIDEO_START = "intro_video_start";
    public const string FTUE_VIDEO_SKIP = "intro_video_skip";

    /// <summary>
    /// FTUE_LEVEL ends in an underscore and the suffixes below begin with one, so joining them
    /// around a level number gives names such as level_3_start or level_3_win.
    /// </summary>
    public const string FTUE_LEVEL = "level_";
    public const string FTUE_START = "_start";
    public const string FTUE_WIN = "_win";
    public const string FTUE_FAIL = "_fail";
    public const string FTUE_RETRY = "_retry";
    public const string FTUE_MAP_OPEN = "map_open";
    public const string FTUE_WINPOPUP_OPEN = "win_popup_open";
    public const string FTUE_WINPOPUP_CLOSE = "win_popup_close";
    public const string FTUE_LOADING_SCREEN = "loading_screen";

    public const string CLIP_BAKERY = "bakery_clip";
}
