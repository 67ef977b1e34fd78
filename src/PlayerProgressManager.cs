using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class PlayerProgressManager
{
    private const string PROGRESS_FILE = "PlayerProgress";

    private static PlayerProgressManager _instance;

    public static PlayerProgressManager Instance
    {
        get { return _instance ?? (_instance = new PlayerProgressManager()); }
    }

    public PlayerProgress progress;
    public ProgressionRewards ProgressionRewards;
    /// <summary>
    /// Each picture's id and the level at which it opens.
    /// </summary>
    private Dictionary<string, int> _pictureOpenLevels;

    /// <summary>
    /// Loads the saved progress when there is one, else starts a new player.
    /// </summary>
    private PlayerProgressManager()
    {
        string data = LocalDataManager.LoadData(PROGRESS_FILE, true);
        progress = data == null ? new PlayerProgress() : LocalDataManager.Deserialize<PlayerProgress>(data);
        ProgressionRewards = LocalDataManager.Deserialize<ProgressionRewards>(LocalDataManager.LoadData("ProgressionRewards", false));
        _pictureOpenLevels = LocalDataManager.Deserialize<Dictionary<string, int>>(LocalDataManager.LoadData("Pictures", false));
    }

    public void SaveProgress()
    {
        LocalDataManager.SaveData(Path.Combine(Application.persistentDataPath, PROGRESS_FILE), LocalDataManager.Serialize(progress));
    }

    public int LivesGetCurrentCount()
    {
        return progress.lifesCount;
    }

    /// <summary>
    /// True once the player has paid for anything.
    /// </summary>
    public bool GetTypePayerUser()
    {
        return progress.stats.cashCounter > 0;
    }

    public List<ServerJsonModels.ServerRealPurchaseData> GetActivePromo()
    {
        return progress.activePromo;
    }

    /// <summary>
    /// The first level, at or after the one given, at which a picture opens; -1 when none is left.
    /// </summary>
    public int NextPictureOpenLevel(int level)
    {
        var levels = _pictureOpenLevels.Values.Where(l => l >= level).ToList();
        return levels.Count > 0 ? levels.Min() : -1;
    }
}

public class ProgressionRewards
{
    /// <summary>
    /// The reward of each level, by its number.
    /// </summary>
    public List<LevelReward> levelRewards;

    public class LevelReward
    {
        public ServerJsonModels.ServerInventory reward;
    }
}
