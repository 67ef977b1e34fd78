using System.Collections.Generic;

/// <summary>
/// A board coordinate; x and y run from 0 to 8 on the 9x9 board.
/// </summary>
public class Matrix
{
    public int x;
    public int y;

    public Matrix(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}

/// <summary>
/// What stands on a cell: its kind, colour and sub-kind (for boosters: "bomb", "colorBomb", "line...").
/// </summary>
public class TypeName
{
    public string type;
    public string color;
    public string sub;
}

public class GoalLevel
{
    public int count;
}

public enum LevelName
{
    None,
    Episode_1
}

public class PercentColor
{
}

public class OptionColor
{
}

public class GroupColor
{
}

public class DynamicOptions
{
}

public class SettingsElements
{
}
