/*
 * Plain data classes for level settings, shaped for Newtonsoft.Json, with no logic of their own. A
 * field marked with JsonProperty is read and written under the short key given there, while every
 * other field uses its own name as the key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class PowerUp
{
    /// <summary>
    /// Read from and written to the JSON key "t", not "type".
    /// </summary>
    [JsonProperty("t")] public string type;
    public int percent;
}

public class LevelConfig
{
    [JsonProperty("ln")] public LevelName levelName;
    public List<List<TypeName>> itemsField;
    public List<GoalLevel> goalsLevel;
    public List<int> starsScore;
    public int steps;
    public int ability;
    [JsonProperty("laC")] public List<PercentColor> levelAbilityColors;
    public bool cascade;
    public List<OptionColor> colorOption;
    public List<ColorConfig> colorConfig;
    /// <summary>
    /// Newtonsoft.Json writes the int keys as JSON property-name strings and parses them back into
    /// ints.
    /// </summary>
    public Dictionary<int, GroupColor> groupColor;
    public List<Matrix> endGoals;
    public List<DynamicOptions> dynamicOption;
    public List<PowerUp> powerUp;
    public List<SettingsElements> obstacleSettings;
    public List<TutorialJson.Tutorial> tutorial;
}

public class ColorConfig
{
    public List<OptionColor> optionColor;
    public int numConfig;
    public bool isEnable;
}

public class TutorialJson
{
/// <summary>
/// Nested type, so LevelConfig names it as TutorialJson.Tutorial.
/// </summary>
public class Tutorial
{
    public string episode;
    public int levelNumber;
    public bool complete;
}
}
