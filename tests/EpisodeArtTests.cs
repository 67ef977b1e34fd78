using System.Collections.Generic;
using TelreVex.MagicBakery;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EpisodeArtTests : Game
{
    private readonly List<StateType> _states = new List<StateType>();

    public EpisodeArtTests()
    {
        StateController.OnStateChanged += _states.Add;
    }

    [Fact]
    public void TheNextLevelsEpisodeUnlocksItsArtOnceAcrossTwoEnables()
    {
        Progress.currentLevel = 10;
        var art = new GameObject().AddComponent<Image>();
        var field = new GameObject().AddComponent<Image>();
        var controller = Host.Load<ProgressArtController>("ProgressArt", null, "_currentBackground", art);
        Host.Load<BackgroundFieldController>("Field", null, "_currentBackground", field);

        Assert.Equal(new[] { StateType.EpisodeUnlocked }, _states);
        Assert.Equal(LocationNames.Episode_2, Progress.currentLocation);
        Assert.Contains("\"currentLocation\": 1", LocalDataManager.LoadData("PlayerProgress", true));
        Assert.Equal("Episode_2", art.sprite.name);
        Assert.Equal("Episode_2", field.sprite.name);

        art.sprite = null;
        controller.gameObject.SetActive(false);
        controller.gameObject.SetActive(true);
        Assert.Single(_states);
        Assert.Equal("Episode_2", art.sprite.name);

        controller.gameObject.SetActive(false);
        Progress.currentLevel = 20;
        controller.gameObject.SetActive(true);
        Assert.Equal(new[] { StateType.EpisodeUnlocked, StateType.EpisodeUnlocked }, _states);
        Assert.Equal("Episode_3", art.sprite.name);
    }

    [Fact]
    public void TheContentSlidesToThePainterAndBack()
    {
        var canvas = (RectTransform)new GameObject("Canvas").transform;
        canvas.sizeDelta = new Vector2(720, 1280);
        var painter = (RectTransform)new GameObject("Painter").transform;
        var content = (RectTransform)Host.Load<SlideMenu>("Content", canvas, "_canvas", canvas, "_paintingPosition", painter).transform;

        Host.Load<PaintController>("PaintController", null).OpenPainting(new PaintSettings { paintId = "picture_2" });
        Assert.Equal(720, painter.anchoredPosition3D.x);
        Assert.Equal(-720, content.anchoredPosition3D.x);
        Assert.Equal("picture_2", PaintController.Instance.GetCurrentPaint().paintId);
        Assert.Equal(PaintingState.InGame, PaintController.Instance.CurrentPaintingState);

        PaintController.Instance.OpenMenu();
        Assert.Equal(0, content.anchoredPosition3D.x);
    }

    [Fact]
    public void AButtonAnimatesAndReportsItsClick()
    {
        var go = new GameObject("Button");
        go.SetActive(false);
        var animator = go.AddComponent<Animator>();
        var button = go.AddComponent<ButtonBehaviour>();
        var clicks = 0;
        button.OnClickButton += () => clicks++;
        go.SetActive(true);
        Assert.True(animator.Parameters["isJelly"]);

        Host.Hover(go, true);
        Assert.True(animator.Parameters["isHover"]);
        Host.Click(go);
        Host.Hover(go, false);

        Assert.False(animator.Parameters["isHover"]);
        Assert.True(animator.Parameters["Click"]);
        Assert.Equal(1, clicks);
        Assert.Equal("action_button_sound_view_v2", Assert.Single(SoundManager.Instance.GetComponent<AudioSource>().Played).name);
    }
}
