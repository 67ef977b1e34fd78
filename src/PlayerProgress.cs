/*
 * Groups the player's counters, pictures, social ids, promotions and nested settings in one
 * object. Every field and nested object starts initialized, so a fresh player has five lives,
 * notifications on, and empty collections rather than nulls.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Everything the game keeps of one player; saved as JSON in persistent data.
/// </summary>
public class PlayerProgress
{
    /// <summary>
    /// TaxonomyEventData's level events report currentLevel + 1 as the level played; its other
    /// events carry this value unchanged.
    /// </summary>
    public int currentLevel;
    public int coins;
    public int lifesCount = 5;
    public int steps5;
    public int unlimTimeTick;
    public int cdnRevision;
    public int slotMachineUses;
    public int premiumSlotMachineUses;
    public DateTime lastFreeSpin;
    public LocationNames currentLocation;
    public List<OpenPicture> openPictures = new List<OpenPicture>();
    /// <summary>
    /// FacebookManager.Connect stores the Facebook id here under the "fb" key.
    /// </summary>
    public Dictionary<string, string> social = new Dictionary<string, string>();
    public List<ServerJsonModels.ServerRealPurchaseData> activePromo = new List<ServerJsonModels.ServerRealPurchaseData>();
    public FailLevel failLev = new FailLevel();
    public AttemptsLevel attemptsLevel = new AttemptsLevel();
    public ProjectSettings projectSettings = new ProjectSettings();
    public InfinityBooster infinityBooster = new InfinityBooster();
    public Wheel wheel = new Wheel();
    public Stats stats = new Stats();
    public LevelResult lastLevelResult = new LevelResult();

    public class FailLevel
    {
        public int count;
    }

    public class AttemptsLevel
    {
        public int value;
    }

    public class ProjectSettings
    {
        public bool notification = true;
    }

    public class InfinityBooster
    {
        public GeneralItemId booster;
        public DateTime unlimitedBoosterEnding;
    }

    public class Wheel
    {
        public int dailyDay;
    }

    public class Stats
    {
        public int cashCounter;
    }

    public class LevelResult
    {
        public int stars;
    }
}
