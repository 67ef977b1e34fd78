/// <summary>
/// Enums shared across the game: episodes, painting and inspiration states, play modes, shop items
/// and categories, slot-machine outcomes, request types, screens, workshop categories and analytics
/// locations.
/// </summary>
public enum LocationNames
{
    Episode_1,
    Episode_2,
    Episode_3
}

public enum PaintingState
{
    None,
    InGame
}

public enum InspirationState
{
    None,
    Opened
}

public enum PlayModeEnums
{
    NORMAL,
    REPLAY
}

public enum GeneralItemCategory
{
    life,
    steps
}

public enum GeneralItemId
{
    coin,
    steps5,
    LevelAbility,
    Eraser,
    ColorMagnet,
    LineBooster,
    BombBooster,
    ColorBombBooster
}

public enum ShopCategory
{
    Coins,
    Boosters,
    Moves,
    SlotMachine
}

/// <summary>
/// Keys of both the odds and the reward-size tables in SlotMachineProbabilitySet.
/// </summary>
public enum SlotMachineChoises
{
    Nothing,
    FiveMoves,
    Life,
    SmallCoinsPack,
    MediumCoinsPack,
    LargeCoinsPack
}

public enum RequestType
{
    None,
    SendLife,
    AskForLife
}

public class MapEnums
{
    /// <summary>
    /// MainScene builds its screens list in this order and indexes it by value, so reordering these
    /// members changes which viewer each index gets.
    /// </summary>
    public enum ScreenName
    {
        Game,
        Workshop,
        Inspiration
    }

    /// <summary>
    /// The workshop's four categories.
    /// </summary>
    public enum ContentType
    {
        New,
        InProgress,
        Finished,
        Published
    }
}

public class AnalyticsConstantEvents
{
    public enum Locations
    {
        None,
        Main,
        PreStart,
        QuickTip,
        NoMoreLives,
        NoMoreMoves,
        PreLoose,
        Bank,
        CrownRush,
        ArtPublish,
        DailyBonus,
        LuckySpin,
        BuyAbility,
        BuyBooster
    }
}

public class PopupNames
{
    /// <summary>
    /// The shop item id of the five-moves pack.
    /// </summary>
    public const int steps5 = 5;
}
