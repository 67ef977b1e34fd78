// Unity's part: the main screen's objects as its scene holds them, with their serialized fields
// filled. Loading it wakes them in scene order.
using System;
using System.Collections.Generic;
using System.Linq;
using TelreVex.MagicBakery;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MainScene
{
    /// <summary>
    /// Transform of the slide menu; the progress art and every screen are loaded under it.
    /// </summary>
    public RectTransform Content;
    public Image Art;
    public GameObject PaintingUI;
    /// <summary>
    /// One viewer per ScreenName value in enum order, so a screen's index equals its enum value;
    /// Buttons follows the same order.
    /// </summary>
    public List<ScreenViewerBase> Screens;
    public List<BottomPanelButton> Buttons;
    /// <summary>
    /// Tabs and Pictures grow in step, one entry per ContentType value, so the same index always
    /// belongs to one category.
    /// </summary>
    public List<WorkshopButton> Tabs = new List<WorkshopButton>();
    public List<GameObject> Pictures = new List<GameObject>();
    public CoinPanel CoinPanel;
    public TextMeshProUGUI Coins;

    /// <summary>
    /// Builds the scene in the order its objects wake: managers, painter, canvas and slide menu,
    /// screens, workshop parts, bottom panel, coin panel. Each Host.Load call names the object and
    /// its parent, then pairs a serialized field name with its value.
    /// </summary>
    public static MainScene Load()
    {
        var scene = new MainScene();
        Host.Load<GameManager>("GameManager", null);
        Host.Load<StateManager>("StateManager", null);
        Host.Load<InputListener>("InputListener", null);
        Host.Load<TaxonomyController>("TaxonomyController", null);
        Host.Load<AnalyticTutorialData>("AnalyticTutorialData", null);
        scene.PaintingUI = new GameObject("PaintingUI");
        // The painter's _paintingUI is the same object kept in PaintingUI, so its HideUI
        // deactivates that object.
        Host.Load<PaintController>("PaintController", null, "_paintingUI", scene.PaintingUI);

        var canvas = (RectTransform)new GameObject("Canvas").transform;
        canvas.sizeDelta = new Vector2(1080, 1920);
        var painter = (RectTransform)new GameObject("Painter").transform;
        scene.Content = (RectTransform)Host.Load<SlideMenu>("Content", canvas, "_canvas", canvas, "_paintingPosition", painter).transform;
        scene.Art = new GameObject("Art").AddComponent<Image>();
        Host.Load<ProgressArtController>("ProgressArt", scene.Content, "_currentBackground", scene.Art);

        scene.Screens = Enum.GetValues(typeof(MapEnums.ScreenName)).Cast<MapEnums.ScreenName>()
            .Select(s => Host.Load<ScreenViewerBase>(s + "Screen", scene.Content, "_screenName", s)).ToList();
        // Valid only because Screens follows enum order; Workshop has value 1, so this is the
        // second viewer.
        var workshop = scene.Screens[(int)MapEnums.ScreenName.Workshop].transform;
        foreach (MapEnums.ContentType category in Enum.GetValues(typeof(MapEnums.ContentType)))
        {
            scene.Tabs.Add(Host.Load<WorkshopButton>(category + "Tab", workshop, "_textButton", new GameObject().AddComponent<Text>(),
                "_selectedState", new GameObject().AddComponent<Image>(), "_category", category));
            scene.Pictures.Add(new GameObject(category + "Pictures"));
            // Last() is the holder added just above, so each board fills its own category's
            // holder.
            Host.Load<WorkshopBoard>(category + "Board", workshop, "_content", scene.Pictures.Last(), "_category", category);
        }
        scene.Buttons = scene.Screens.Select(s => Host.Load<BottomPanelButton>(s.ScreenName + "Button", canvas,
            "_normalIcon", new GameObject(), "_activeIcon", new GameObject(), "_screenName", s.ScreenName)).ToList();
        Host.Load<BottomPanelController>("BottomPanel", canvas, "_startButton", new GameObject().AddComponent<Animator>(),
            "_screensController", Host.Load<ScreensController>("Screens", canvas, "_topPanel", new GameObject(), "_screens", scene.Screens),
            "_bottomButtons", scene.Buttons, "_horizontalLayoutGroup", new GameObject().AddComponent<HorizontalLayoutGroup>());
        scene.Coins = new GameObject().AddComponent<TextMeshProUGUI>();
        scene.CoinPanel = Host.Load<CoinPanel>("CoinPanel", canvas, "_cointCount", scene.Coins);
        return scene;
    }

    /// <summary>
    /// Active screens are joined with ", ", so with only Workshop active the text starts "screen
    /// Workshop;".
    /// </summary>
    public string Showing()
    {
        return "screen " + string.Join(", ", Screens.Where(s => s.gameObject.activeSelf).Select(s => s.ScreenName)) +
               "; state " + StateManager.Instance.currentState + "; devtodev got " + DevToDev.Analytics.Received.Count +
               ", Big Fish got " + bfgGameReporting.Received.Count;
    }
}
