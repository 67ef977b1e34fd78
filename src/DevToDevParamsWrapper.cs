/*
 * Collects key/value parameters for one custom analytics event in a CustomEventParams object. Each
 * adder writes one or more entries and returns the same wrapper, so calls can be chained. The
 * generic AddParam overloads pass values straight through. The other adders read the
 * PlayerProgressManager, MatchManager and ScoreManager singletons at call time, so they reflect
 * the moment the chain runs. After the chain, EventParams hands the built object to the sender,
 * and three static helpers derive per-level figures.
 */
using UnityEngine;
using System.Linq.Expressions;
using TelreVex.MagicBakery;

public class DevToDevParamsWrapper
{
    private DevToDev.CustomEventParams _customEventParams;

    public DevToDevParamsWrapper()
    {
        _customEventParams = new DevToDev.CustomEventParams();
    }
    public DevToDev.CustomEventParams EventParams
    {
        get { return _customEventParams; }
    }

    public DevToDevParamsWrapper AddParam(string key, int value)
    {
        _customEventParams.AddParam(key,value);
        return this;
    }
    public DevToDevParamsWrapper AddParam(string key, long value)
    {
        _customEventParams.AddParam(key, value);
        return this;
    }
    public DevToDevParamsWrapper AddParam(string key, double value)
    {
        _customEventParams.AddParam(key, value);
        return this;
    }

    public DevToDevParamsWrapper AddParam(string key, string value)
    {
        _customEventParams.AddParam(key, value);
        return this;
    }
    public DevToDevParamsWrapper AddVersion()
    {
        _customEventParams.AddParam("version", Application.version);
        return this;
    }
    public DevToDevParamsWrapper AddCurrentLevel()
    {
        _customEventParams.AddParam("level", PlayerProgressManager.Instance.progress.currentLevel);
        return this;
    }
    /// <summary>
    /// Reports the level one above the stored current level, under the same "level" key that
    /// AddCurrentLevel uses.
    /// </summary>
    public DevToDevParamsWrapper AddIncreasedCurrentLevel()
    {
        _customEventParams.AddParam("level", PlayerProgressManager.Instance.progress.currentLevel + 1);
        return this;
    }
    public DevToDevParamsWrapper AddVersionAndCurrentLevel()
    {
        AddCurrentLevel();
        AddVersion();
        return this;
    }
    public DevToDevParamsWrapper AddCDNRevision()
    {
        _customEventParams.AddParam("cdnRevision", PlayerProgressManager.Instance.progress.cdnRevision);
        return this;
    }
    public DevToDevParamsWrapper AddLivesCount()
    {
        // Reports the string "Unlim" while unlimTimeTick is positive, and otherwise the life count
        // converted to text, so this value is always a string.
        _customEventParams.AddParam("Lives", PlayerProgressManager.Instance.progress.unlimTimeTick> 0 ? "Unlim" : PlayerProgressManager.Instance.progress.lifesCount.ToString());
        return this;
    }
    /// <summary>
    /// Добавляет в аналитическую дату стандартные переменные 
    /// </summary>
    public DevToDevParamsWrapper AddLevelStat(bool needHelp = false, bool needMoves = false, bool needCloseness = true)
    {
        // attempts and powerUpUsed are always added. help, movesUsed and closenessRate are added
        // only when their flags are set, and closeness is on by default.
        int attempts = PlayerProgressManager.Instance.progress.attemptsLevel.value;
        _customEventParams.AddParam("attempts", attempts);
        _customEventParams.AddParam("powerUpUsed", MatchManager.Instance.boostersCreatedOnField);
        if (needHelp)
        {
            _customEventParams.AddParam("help", MatchManager.Instance.usedStep5);
        }
        if (needMoves)
        {
            _customEventParams.AddParam("movesUsed", GetMovesUsed());
        }
        if (needCloseness)
        {
            _customEventParams.AddParam("closenessRate", GetCloseness());
        }
        // LevelAbilityCollect is added only when the collected-boosters map has that key and its
        // count is above zero, so a zero count leaves the key out entirely.
        if (MatchManager.Instance.GetCollectedBoosters.ContainsKey(GeneralItemId.LevelAbility.ToString()))
        {
            if (MatchManager.Instance.GetCollectedBoosters[GeneralItemId.LevelAbility.ToString()]>0)
            {
                _customEventParams.AddParam("LevelAbilityCollect", MatchManager.Instance.GetCollectedBoosters[GeneralItemId.LevelAbility.ToString()]);
            }
        }
        return this;
    }
    public DevToDevParamsWrapper AddScoresAndStars()
    {
        _customEventParams.AddParam("starsNumber", TelreVex.MagicBakery.ScoreManager.Instance.starSystem.GetCountStars());
        _customEventParams.AddParam("scoreNumber", TelreVex.MagicBakery.ScoreManager.Instance.scoreInCurrentLevel);
        return this;
    }
    /// <summary>
    /// Uses the same "type" key as AddItemQuantity, but puts the count under "amount" rather than
    /// "quantity".
    /// </summary>
    public DevToDevParamsWrapper AddItem(string typeItem,int amount)
    {
        _customEventParams.AddParam("type", typeItem);
        _customEventParams.AddParam("amount", amount);
        return this;
    }    
    public DevToDevParamsWrapper AddItemQuantity(string typeItem,int amount)
    {
        _customEventParams.AddParam("type", typeItem);
        _customEventParams.AddParam("quantity", amount);
        return this;
    }
    public DevToDevParamsWrapper AddPictureId(string id)
    {
        _customEventParams.AddParam("pictureID", id);
        return this;
    }
    /// <summary>
    /// Sums count over the level config's goals and over the match's goals, then returns the second
    /// sum as a rounded percentage of the first. For example, config goals of 10 and 5 with match
    /// goals of 6 and 3 give 9 of 15, which is 60.
    /// </summary>
    public static int GetCloseness()
    {
        float levelGoals = 0f;
        float userGoals = 0f;

        for (int i = 0; i < MatchManager.Instance.levelConfig.goalsLevel.Count; i++)
        {
            levelGoals += MatchManager.Instance.levelConfig.goalsLevel[i].count;
        }
        for (int i = 0; i < MatchManager.Instance.goals.Count; i++)
        {
            userGoals += MatchManager.Instance.goals[i].count;
        }
        return Mathf.RoundToInt((userGoals * 100f) / levelGoals);
    }
    /// <summary>
    /// Returns 1 when step5 has been used or any of the Eraser, ColorMagnet, LineBooster,
    /// BombBooster or ColorBombBooster counts is above zero, and 0 otherwise. The ContainsKey tests
    /// keep boosters that are absent from the map from being indexed.
    /// </summary>
    public static int IsUsedHelp()
    {
        return (MatchManager.Instance.usedStep5 > 0 || MatchManager.Instance.UsedBoosters.ContainsKey(GeneralItemId.Eraser) && MatchManager.Instance.UsedBoosters[GeneralItemId.Eraser]>0 ||
            MatchManager.Instance.UsedBoosters.ContainsKey(GeneralItemId.ColorMagnet) && MatchManager.Instance.UsedBoosters[GeneralItemId.ColorMagnet]>0 ||
            MatchManager.Instance.UsedBoosters.ContainsKey(GeneralItemId.LineBooster) && MatchManager.Instance.UsedBoosters[GeneralItemId.LineBooster] > 0 ||
            MatchManager.Instance.UsedBoosters.ContainsKey(GeneralItemId.BombBooster) && MatchManager.Instance.UsedBoosters[GeneralItemId.BombBooster] > 0 ||
            MatchManager.Instance.UsedBoosters.ContainsKey(GeneralItemId.ColorBombBooster) && MatchManager.Instance.UsedBoosters[GeneralItemId.ColorBombBooster] > 0) ? 1 : 0;
    }
    /// <summary>
    /// Counts steps spent plus five for each step5 use, as a rounded percentage of the level's
    /// steps, so the result can exceed 100. For example, 20 steps with 4 left on win and one step5
    /// use give 20 - 4 + 5 = 21, which is 105.
    /// </summary>
    public static int GetMovesUsed()
    {
        int allSteps = MatchManager.Instance.levelConfig.steps;
        int currentSteps = allSteps - MatchManager.Instance.stepsLeftOnWin + MatchManager.Instance.usedStep5 * 5;
        return Mathf.RoundToInt(((float)currentSteps / allSteps) * 100);
    }
}
