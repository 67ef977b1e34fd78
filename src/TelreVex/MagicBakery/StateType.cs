/*
 * Names the game's states: play, exit, bank, level stages and rewards.
 */
namespace TelreVex.MagicBakery
{
    public enum StateType
    {
        Game,
        GameExit,
        Bank,
        LevelStart,
        LevelPrelose,
        LevelReward,
        NoMoreLives,
        EpisodeUnlocked,
        RewardPublish
    }
}
