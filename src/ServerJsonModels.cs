/*
 * Plain data classes that Newtonsoft.Json maps to and from the server's JSON. Short keys are tied
 * to readable field names through JsonProperty. Most request and response shapes build on
 * ServerBaseInfo, ServerBalance or StatusServer, so each subclass's JSON holds its parents' keys
 * alongside its own. For example, a ServerComplete reads "id", "did", "i" and "cmpl" at the top
 * level. Apart from the ServerInventory setters and the ServerOpenPicture copy constructor, the
 * classes hold no logic.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class ServerJsonModels {
    /// <summary>
    /// Identity sent with most requests: "id" is the account id and "did" is the numeric device id.
    /// </summary>
    public class ServerBaseInfo {
        [JsonProperty( "id" )] public string raveId;

        [JsonProperty( "did" )] public long deviceId;
    }

    /// <summary>
    /// Adds the full inventory under "i", so every balance-carrying subclass reports coins, stars,
    /// paint points and boosters together.
    /// </summary>
    public class ServerBalance : ServerBaseInfo {
        [JsonProperty( "i" )] public ServerInventory inventory;
    }

    public class ServerTimedData : ServerBaseInfo {
        [JsonProperty( "t" )] public int time;
    }

    public class FriendsScore {
        [JsonProperty( "frscr" )] public List<FriendScoreItem> FB_score;
    }
    
    /// <summary>
    /// Same "frscr" key as FriendsScore, but read as a map from a string key to a score rather than
    /// a list of items.
    /// </summary>
    public class FriendsScoreRaw {
        [JsonProperty( "frscr" )] public Dictionary<string,int> FB_score;
    }

    public class FriendScoreItem {
        [JsonProperty( "sc" )] public int score;
        [JsonProperty( "n" )] public string name;
        [JsonProperty( "id" )] public string id;
    }

    /// <summary>
    /// Sends the level number and a list of friend id strings.
    /// </summary>
    public class CheckFriendsScore : ServerBaseInfo {
        [JsonProperty( "ln" )] public int level;
        [JsonProperty( "fbfr" )] public List<string> fbFriends;
    }


    public class ServerComplete : ServerBalance {
        [JsonProperty( "cmpl" )] public List<ServerCompletedLevel> completedLevels;
    }

    public class ServerNewOpenPictures : ServerBaseInfo {
        [JsonProperty( "opsid" )] public List<string> openPictureIds;
    }

    public class ServerSlotMachine : ServerTimedData {
        [JsonProperty( "sm" )] public ServerSlotMachineData slotMachineData;
    }

    /// <summary>
    /// Full progress snapshot. It redeclares "cmpl" like ServerComplete but derives from
    /// ServerBalance directly, so the two classes don't clash.
    /// </summary>
    public class ServerPlayerProgress : ServerBalance {
        [JsonProperty( "gen" )] public ServerGeneralGroup serverGeneralGroup;
        [JsonProperty( "tg" )] public ServerTimeGroup serverTimeGroup;
        [JsonProperty( "ops" )] public List<ServerOpenPicture> openPictures;
        [JsonProperty( "cmpl" )] public List<ServerCompletedLevel> completedLevels;
        [JsonProperty( "sm" )] public ServerSlotMachineData slotMachine;
        [JsonProperty( "dbs" )] public DailyServerData dailyData;
        [JsonProperty( "cr" )] public CrownRushData crownRushData;
        [JsonProperty( "cacc" )] public ServerChosedAccount chosenAccount; // выбранный аккаунт
    }

    /// <summary>
    /// No JsonProperty here, so the field is written and read under its own name "id".
    /// </summary>
    public class ServerChosedAccount {
        public string id;
    }

    public class ServerChangePicture : ServerBalance {
        [JsonProperty( "op" )] public ServerOpenPicture openPicture;
    }

    public class ServerPublishPicture : ServerChangePicture {
        /// <summary>
        /// JSON object keys are strings, so a payload like {"3":5} becomes the int key 3 mapped to
        /// 5.
        /// </summary>
        [JsonProperty( "imp" )] public Dictionary< int, int > imageProgress;
    }

    public class ServerBasicSocial : ServerBaseInfo {
        [JsonProperty( "soc" )] public Dictionary<string, string> socials;
    }

    public class ServerGeneralGroup {
        [JsonProperty( "cl" )] public int currentLevel;
        [JsonProperty( "lc" )] public int livesCount;
        [JsonProperty( "sco" )] public int openStarChests;
        [JsonProperty( "ppc" )] public int publishedPictureCount;
    }

    public class ServerCompletedLevel {
        [JsonProperty( "ln" )] public int levelNumber;
        [JsonProperty( "bscr" )] public int bestScore;
        [JsonProperty( "stc" )] public int starsCount;
    }

    // деньги (монеты, бонусы, кисточки)
    public class ServerInventory {
        /// <summary>
        /// The defaults mean a missing key leaves zero and an empty booster map rather than null.
        /// An explicit JSON null for "b" would still set null.
        /// </summary>
        [JsonProperty( "c" )] public int coins = 0;
        [JsonProperty( "st" )] public int stars = 0;
        [JsonProperty( "pp" )] public int paintPoints = 0;
        [JsonProperty( "b" )] public Dictionary<int, int> boosters = new Dictionary<int, int>();

        /// <summary>
        /// Each setter returns the same instance so calls chain: new
        /// ServerInventory().SetCoins(5).SetStars(2) gives coins 5, stars 2 and paintPoints 0.
        /// </summary>
        public ServerInventory SetCoins( int value ) {
            coins = value;
            return this;
        }


        public ServerInventory SetStars( int value ) {
            stars = value;
            return this;
        }

        public ServerInventory SetPaintPoints( int value ) {
            paintPoints = value;
            return this;
        }
    }

    // данные колеса рулетки
    public class ServerSlotMachineData {
        [JsonProperty( "fs" )] public int freeSpin;
        [JsonProperty( "ps" )] public int payedSpin;
    }

    public class ServerTimeGroup {
        [JsonProperty( "lfs" )] public int lastFreeSpin;
        [JsonProperty( "llt" )] public int lastLifeTime;
        [JsonProperty( "ult" )] public int unlimitedLifeTime;
    }

    public class ServerOpenPicture {
        [JsonProperty( "id" )] public string pictureID;
        [JsonProperty( "isb" )] public bool isBought;
        [JsonProperty( "isp" )] public bool isPublished;
        [JsonProperty( "stc" )] public int starsCount;

        public ServerOpenPicture() {}

        /// <summary>
        /// Copies the four fields from an OpenPicture so local picture state can be sent. The
        /// parameterless constructor above lets the deserializer create instances.
        /// </summary>
        public ServerOpenPicture( OpenPicture picture ) {
            pictureID   = picture.paintId;
            isBought    = picture.isBought;
            isPublished = picture.isPublished;
            starsCount  = picture.starsCount;
        }
    }

    public class ServerRealPurchase : ServerBalance {
        /// <summary>
        /// Reuses the "tg" time group shape also found in ServerPlayerProgress.
        /// </summary>
        [JsonProperty( "tg" )] public ServerTimeGroup           timeGroup;
        [JsonProperty( "rp" )] public ServerRealPurchaseData    promo;
    }

    public class ServerRealPurchaseData {
        [JsonProperty( "pId" )] public string promoId;
        /// <summary>
        /// The tier is a float, unlike the integer counters elsewhere.
        /// </summary>
        [JsonProperty( "tr" )] public float tier;
    }

    /// <summary>
    /// Carries the social map from ServerBasicSocial plus the other account id and an integer
    /// replace value.
    /// </summary>
    public class ServerConflictResolve : ServerBasicSocial {
        [JsonProperty( "otherId" )] public string otherId;
        [JsonProperty( "replace" )] public int replace;
    }

    // ответ на запрос статуса
    public class StatusServer {
        [JsonProperty( "s" )] public int status;
        [JsonProperty( "m" )] public string message;
    }

    /// <summary>
    /// Progress response with the status "s" and message "m" keys added at the same level as the
    /// progress keys. It repeats them because it cannot also inherit StatusServer.
    /// </summary>
    public class StatusProgress : ServerPlayerProgress {
        [JsonProperty( "s" )] public int status;
        [JsonProperty( "m" )] public string message;
    }

    public class StatusDeviceRegister : StatusServer {
        /// <summary>
        /// Has no attribute, so it maps to the key "uid".
        /// </summary>
        public long uid;
        [JsonProperty( "did" )] public long deviceId;
    }


    public class StatusTime : StatusServer {
        [JsonProperty( "t" )] public long time;
    }


    public class CrownRushGetServerData : StatusServer {
        [JsonProperty( "cr" )] public CrownRushData crownRushData;
    }

    public class CrownRushData {
        [JsonProperty( "crl" )] public int crownRushLevel;
        [JsonProperty( "t" )] public int crownRushExpTime;
        [JsonProperty( "w" )] public int weekNumber;
        [JsonProperty( "r" )] public List<int> weekDaysRange;
    }

    public class ColorProgressStarsData : ServerBaseInfo {
        /// <summary>
        /// Newtonsoft treats "op.id" as one literal property name, not a path into a nested "op"
        /// object; the same holds for "op.stc".
        /// </summary>
        [JsonProperty( "op.id" )]  public string pictureId;
        [JsonProperty( "op.stc" )] public int    progressStarsCount;
    }

    public class CrownRushSendLevelData : ServerBaseInfo {
        [JsonProperty( "crl" )] public int crownRushLevel;
    }

    public class DailyServerData {
        [JsonProperty( "d" )] public int dailyDay;
        /// <summary>
        /// A long here, while DailyTime below reads its "t" expiration as an int.
        /// </summary>
        [JsonProperty( "t" )] public long dailyTimeExpiration;
    }

    public class DailyTime : StatusServer {
        [JsonProperty( "t" )] public int timeExpiration;
    }

    public class DailyReward : ServerBaseInfo {
        /// <summary>
        /// Uses key "i" like ServerBalance, but here it holds a DailyRewardSend with boosters and
        /// coins, not a ServerInventory.
        /// </summary>
        [JsonProperty( "i" )] public DailyRewardSend reward;
        [JsonProperty( "d" )] public int             dailyDay;
    }

    public class PlaterProfileRespones {
        [JsonProperty( "s" )] public int status;
        [JsonProperty( "m" )] public string message;
        [JsonProperty( "p" )] public PlayerProfile PlayerProfile;
    }

    public class PlayerProfile {
        [JsonProperty( "uid" )] public long OpenID;
        [JsonProperty( "aurl" )] public string AvatarURL;
        [JsonProperty( "n" )] public string PlayerName;
        [JsonProperty( "flc" )] public int FollowersCount;
        [JsonProperty( "pics" )] public PublishedPictureData[] PublishedPictures;
        /// <summary>
        /// Recursive: each followed user is itself a PlayerProfile, which can in turn list
        /// published pictures and followed users.
        /// </summary>
        [JsonProperty( "fws" )] public PlayerProfile[] FollowedUsers;
    }

    public class FollowedUser
    {
        
    }
    
    public class DailyRewardSend {
        [JsonProperty( "b" )] public Dictionary< int, int > busters;
        [JsonProperty( "c" )] public int                    coins;
    }

    /// <summary>
    /// Extends the status reply with the other account's coins, paint points, current level and a
    /// sync time, all under short keys.
    /// </summary>
    public class ServerConflictResponse : StatusServer {
        [JsonProperty( "did" )]    public long   deviceId;
        [JsonProperty( "otherId" )] public string otherId;
        [JsonProperty( "c" )]      public int    coins;
        [JsonProperty( "pp" )]     public int    paintPoints;
        [JsonProperty( "cl" )]     public int    currentLevel;
        [JsonProperty( "synct" )]  public long   syncTime;
    }

    /// <summary>
    /// None of these members has JsonProperty, so the manifest keys are the member names themselves
    /// ("revCDN", "files" and so on).
    /// </summary>
    public class ManifestCDN {
        public int                revCDN;
        public int                revSERVER;
        public List<FileInfo>     files;
        public ForceUpdate        update;
    }

    /// <summary>
    /// Auto-properties serialize like fields under their own names: name, md5, size and loc.
    /// </summary>
    public class FileInfo {
        public string name { get; set; }
        public string md5  { get; set; }
        public int    size { get; set; }
        public string loc { get; set; }
    }

    public class ForceUpdate {
        public string version;
        public string typeUpdate;
    }
}
