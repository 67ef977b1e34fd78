/*
 * Keeps one MatchManager, created on first access, whose public fields hold the current level's
 * cells, config, goals, booster use and per-level counters; nothing here clears them between
 * levels.
 */
using System.Collections.Generic;

/// <summary>
/// The level in play: its board, its config and what the player has used and collected on it.
/// </summary>
public class MatchManager
{
    private static MatchManager _instance;

    public static MatchManager Instance
    {
        get { return _instance ?? (_instance = new MatchManager()); }
    }

    public List<CellController> cells = new List<CellController>();
    public LevelConfig levelConfig;
    public string nameConfig;
    public PlayModeWidget playModeWidget = new PlayModeWidget();
    public AnalyticsConstantEvents.Locations location;
    public List<GoalLevel> goals = new List<GoalLevel>();
    /// <summary>
    /// Counted per booster id, while GetCollectedBoosters is keyed by string.
    /// </summary>
    public Dictionary<GeneralItemId, int> UsedBoosters = new Dictionary<GeneralItemId, int>();
    public Dictionary<string, int> GetCollectedBoosters = new Dictionary<string, int>();
    public GeneralItemId idTutorialOpenAbility;
    public int usedStep5;
    public int boostersCreatedOnField;
    public int stepsLeftOnWin;
    public int preLoosePopUpShowCount;
    public float activityStartTimestamp;
}

public class PlayModeWidget
{
    public PlayModeEnums GetCurrentPlayMode;
}
