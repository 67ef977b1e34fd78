using System.Linq;
using TelreVex.MagicBakery;
using UnityEngine;
using Xunit;

public class MainScreenTests : Game
{
    private readonly MainScene _scene;

    public MainScreenTests()
    {
        _scene = MainScene.Load();
        // Advances three frames after loading, so every test starts from the scene as it stands
        // after those frames.
        Host.Frames(3);
    }

    private BottomPanelButton Button(MapEnums.ScreenName screen)
    {
        // Buttons is indexed by the enum's integer value, so its order must match the order of
        // MapEnums.ScreenName.
        return _scene.Buttons[(int)screen];
    }

    private static AudioSource Audio()
    {
        return SoundManager.Instance.GetComponent<AudioSource>();
    }

    [Fact]
    public void TapsAndKeysReachTheMainScreen()
    {
        // Trigger checks may already have been counted during loading, so the test compares
        // against this count and expects the tap to add exactly one.
        int catChecks = TelreVex.CatBehaviour.TriggerController.instance.Checks;
        Button(MapEnums.ScreenName.Workshop).OnScreenTap();
        Assert.StartsWith("screen Workshop; state Game", _scene.Showing());
        // Single fails unless exactly one ScreenEnter event was sent, and its screen_name must be
        // Workshop.
        Assert.Equal("Workshop", ((DevToDev.CustomEventParams)DevToDev.Analytics.Received.Single(e => e.Key == "ScreenEnter").Value).Params["screen_name"]);
        Assert.Equal(new[] { "gui_button_sound_v4" }, Audio().Played.Select(c => c.name));
        Assert.Equal(new[] { "workshop_open" }, BFGPlacements.Received);
        Assert.Equal(1, TelreVex.CatBehaviour.TriggerController.instance.Checks - catChecks);

        _scene.Tabs[(int)MapEnums.ContentType.InProgress].ChangeTab();
        Assert.Equal(new[] { "InProgressPictures" }, _scene.Pictures.Where(p => p.activeSelf).Select(p => p.name));

        Button(MapEnums.ScreenName.Game).OnScreenTap();
        Assert.StartsWith("screen Game;", _scene.Showing());
        // Going back to Game sends no second ScreenEnter, so only the Workshop one remains.
        Assert.Single(DevToDev.Analytics.Received, e => e.Key == "ScreenEnter");

        PaintController.Instance.OpenPainting(new PaintSettings { paintId = "picture_1" });
        // With a painting open in the Game state, Escape moves the state to GameExit.
        Host.Frame(KeyCode.Escape);
        Assert.Equal(StateType.GameExit, StateManager.Instance.currentState);

        // 40 coins plus 60 added gives the label text "100".
        Progress.coins = 40;
        PurchasesController.Instance.AddCoins(60, false);
        Assert.Equal("100", _scene.Coins.text);
        Host.Click(_scene.CoinPanel.gameObject);
        Assert.Equal(StateType.Bank, StateManager.Instance.currentState);
        Assert.Equal(AnalyticsConstantEvents.Locations.Main, PurchasesController.Instance.lastPurchaseLocation);
    }

    [Fact]
    public void BackIsIgnoredOutsideThePaintingGameOrWithInspirationOpen()
    {
        // With no painting open, Escape leaves the Game state unchanged.
        Host.Frame(KeyCode.Escape);
        Assert.Equal(StateType.Game, StateManager.Instance.currentState);
        PaintController.Instance.OpenPainting(new PaintSettings { paintId = "picture_1" });
        InspirationViewer.CurrentInspirationState = InspirationState.Opened;
        Host.Frame(KeyCode.Escape);
        Assert.Equal(StateType.Game, StateManager.Instance.currentState);
        InspirationViewer.CurrentInspirationState = InspirationState.None;
        StateManager.Instance.ChangeState(StateType.Bank);
        Host.Frame(KeyCode.Escape);

        Assert.Equal(StateType.Bank, StateManager.Instance.currentState);
    }

    [Fact]
    public void OnlyTheWorkshopButtonFollowsTheRewardBelowLevelFour()
    {
        var popup = Host.Load<BehaviourPopUp>("RewardPopup", null);
        Progress.currentLevel = 4;
        StateManager.Instance.ChangeState(StateType.LevelReward);
        // The screen is checked right after the popup is deactivated. At level 4 the screen stays
        // on Game, while at level 2 it switches to Workshop without sending ScreenEnter.
        popup.gameObject.SetActive(false);
        Assert.StartsWith("screen Game;", _scene.Showing());

        Progress.currentLevel = 2;
        popup.gameObject.SetActive(true);
        StateManager.Instance.ChangeState(StateType.LevelReward);
        popup.gameObject.SetActive(false);
        Assert.StartsWith("screen Workshop;", _scene.Showing());
        Assert.DoesNotContain(DevToDev.Analytics.Received, e => e.Key == "ScreenEnter");
    }

    [Fact]
    public void APictureIsPublishedOnceAndOnlyOnline()
    {
        Progress.openPictures.Add(new OpenPicture { paintId = "picture_1" });
        PaintController.Instance.OpenPainting(new PaintSettings { paintId = "picture_1" });
        // While offline, the publish call followed by a frame leaves the picture unpublished.
        Application.internetReachability = NetworkReachability.NotReachable;
        Button(MapEnums.ScreenName.Workshop).OnRewardPublish();
        Host.Frame();
        Assert.False(Progress.openPictures[0].isPublished);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Button(MapEnums.ScreenName.Workshop).OnRewardPublish();
        // Online, the first call does not publish at once. Only after a frame, a second call and
        // another frame is the picture published, with a single placement event.
        Assert.False(Progress.openPictures[0].isPublished);
        Host.Frame();
        Button(MapEnums.ScreenName.Workshop).OnRewardPublish();
        Host.Frame();

        Assert.True(Progress.openPictures[0].isPublished);
        Assert.False(_scene.PaintingUI.activeSelf);
        Assert.Equal(new[] { "coloring_page_published" }, BFGPlacements.Received);
        Assert.Equal(StateType.RewardPublish, StateManager.Instance.currentState);
    }

    [Fact]
    public void TheCoinPanelIsIgnoredDuringATutorial()
    {
        // While a tutorial is active, clicking the coin panel neither changes state nor plays a
        // sound.
        TutorialMetaGame.IsAnyTutorialActive = true;
        Host.Click(_scene.CoinPanel.gameObject);

        Assert.Equal(StateType.Game, StateManager.Instance.currentState);
        Assert.Empty(Audio().Played);
    }
}
