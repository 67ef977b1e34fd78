/*
 * Checks that progress saved by PlayerProgressManager comes back through a fresh manager. It also
 * checks that loading the main scene ends on the game screen, with Rave initialised and one
 * session event reported.
 */
using Xunit;

public class StartTests : Game
{
    [Fact]
    public void SavedProgressIsWhatANewManagerLoads()
    {
        Progress.currentLevel = 7;
        Progress.coins = 250;
        Progress.currentLocation = LocationNames.Episode_2;
        Progress.social["fb"] = "42";
        PlayerProgressManager.Instance.SaveProgress();

        // Discards the current manager so the reads below go through a new one that loads what was
        // saved.
        Forget<PlayerProgressManager>();

        Assert.Equal(7, Progress.currentLevel);
        Assert.Equal(250, Progress.coins);
        Assert.Equal(LocationNames.Episode_2, Progress.currentLocation);
        Assert.Equal("42", Progress.social["fb"]);
    }

    [Fact]
    public void TheMainScreenStartsOnTheGameScreen()
    {
        var scene = MainScene.Load();
        // Three frames let start-up finish before the screen is checked.
        UnityEngine.Host.Frames(3);

        Assert.StartsWith("screen Game; state Game;", scene.Showing());
        Assert.True(RaveInitialize.isInitRave);
        Assert.Equal("session", Assert.Single(bfgGameReporting.Received).category);
    }
}
