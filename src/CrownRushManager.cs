/// <summary>
/// The crown rush event: the level that the player has reached in it.
/// </summary>
public class CrownRushManager
{
    private static CrownRushManager _instance;

    public static CrownRushManager Instance
    {
        get { return _instance ?? (_instance = new CrownRushManager()); }
    }

    public int CurrentLevel;
}

public class GeneralPlayerPrefs
{
    /// <summary>
    /// Whether the crown rush event is on.
    /// </summary>
    public static bool crEnabled;
}
