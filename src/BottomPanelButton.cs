/*
 * A bottom-panel tab button. A tap logs a screen entry for screens other than Game, plays a click
 * sound and raises ChooseScreen with the button's screen name, and BottomButtonClick swaps the
 * normal and active icons. While the button is enabled, a return press moves the state machine to
 * GameExit, but only during in-game painting with no inspiration view open. The Workshop button
 * also waits for the reward popup to close on early levels so it can open its own screen.
 * OnRewardPublish marks the current picture as published one frame later.
 */
using System.Collections;
using TelreVex.MagicBakery;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Кнопка "Назад"
/// </summary>
public class BottomPanelButton : MonoBehaviour
{
    public delegate void TabClick(MapEnums.ScreenName screenName);
    /// <summary>
    /// This is an instance event, not a static one, so each button has its own listeners; the panel
    /// controller subscribes ChangePage to it.
    /// </summary>
    public event TabClick ChooseScreen;
    [SerializeField] private GameObject _normalIcon;
    [SerializeField] private GameObject _activeIcon;
    [SerializeField] private MapEnums.ScreenName _screenName;

    public MapEnums.ScreenName ScreenName
    {
        get { return _screenName; }
    }

    private void OnEnable()
    {
       TelreVex.MagicBakery.StateController.OnStateChanged += OnStateChange;
       InputListener.OnReturn += OnReturn;
    }

    private void OnDisable() 
    {
        TelreVex.MagicBakery.StateController.OnStateChanged -= OnStateChange;
        InputListener.OnReturn -= OnReturn;
    }

    private void OnDestroy()
    {
        // The popup handler is added in OnStateChange, not in OnEnable. It can therefore stay
        // registered after OnDisable until the popup closes, and it is removed here as a last
        // resort.
        BehaviourPopUp.OnPopUpDisabled -= OnRewardPopupClose;
    }

    private void OnReturn()
    {
        // A return press is ignored unless all three checks pass: the state is Game, painting is
        // InGame, and the inspiration state is None.
        if(TelreVex.MagicBakery.StateManager.Instance.currentState != TelreVex.MagicBakery.StateType.Game)
            return;

        if (PaintController.Instance.CurrentPaintingState != PaintingState.InGame)
            return;

        if(InspirationViewer.CurrentInspirationState != InspirationState.None)
            return;

        TelreVex.MagicBakery.StateManager.Instance.ChangeState(TelreVex.MagicBakery.StateType.GameExit);
    }

    public void OnChooseScreen()
    {
        SoundManager.Instance.PlaySfxSound("gui_button_sound_v4");
        if (ChooseScreen != null)
            ChooseScreen(_screenName);
    }

    public void OnScreenTap()
    {
        if (_screenName != MapEnums.ScreenName.Game)
        {
            AnalyticService.ScreenEnter(_screenName.ToString());
        }
        OnChooseScreen();
    }

    public void BottomButtonClick(bool isActive)
    {
        _normalIcon.SetActive(!isActive);
        _activeIcon.SetActive(isActive);
    }
    
    /* Открыть галлерею при окончании закрашивания */

    /// <summary>
    /// Реакция на остальные цепочки(Эпизод)
    /// </summary>
    /// <param name="state"></param>
    private void OnStateChange(TelreVex.MagicBakery.StateType state)
    {
        // Only the Workshop button reacts to the level reward, and only below level 4, for example
        // on levels 1 to 3.
        if (state == TelreVex.MagicBakery.StateType.LevelReward && _screenName == MapEnums.ScreenName.Workshop &&
            PlayerProgressManager.Instance.progress.currentLevel < 4)
        {
            // Removing the handler before adding it keeps exactly one subscription, even if
            // LevelReward is entered again before the popup closes.
            BehaviourPopUp.OnPopUpDisabled -= OnRewardPopupClose;
            BehaviourPopUp.OnPopUpDisabled += OnRewardPopupClose;
        }
    }

    private void OnRewardPopupClose()
    {
        // The handler runs once: it unsubscribes first, so only the first popup close after the
        // reward reaches the check below.
        BehaviourPopUp.OnPopUpDisabled -= OnRewardPopupClose;
        // The check uses the level before the current one; for example, current level 3 tests
        // level 2. The screen opens only when NextPictureOpenLevel returns that same level.
        int currentLevel = PlayerProgressManager.Instance.progress.currentLevel - 1;

        if (PlayerProgressManager.Instance.NextPictureOpenLevel(currentLevel) == currentLevel)
        {
            OnChooseScreen();
        }
    }

    public void OnRewardPublish()
    {
        // The coroutine is started on the StateManager instance, so it is owned by that object
        // rather than by this button.
        TelreVex.MagicBakery.StateManager.Instance.StartCoroutine(DelayedGalleryOpen());
    }
 
      /// <summary>
    /// Открытие галлереи после публикации
    /// </summary>
    /// <returns>The gallery open.</returns>
    private IEnumerator DelayedGalleryOpen()
    {
        yield return null;

        if (ServerManager.Instance.IsActiveInternetConnection(true))
        {
            // Takes the first opened picture whose paintId contains the current paint's id.
            var page = PlayerProgressManager.Instance.progress.openPictures.Find(x => x.paintId.Contains(PaintController.Instance.GetCurrentPaint().paintId));
            // Only an unpublished page triggers the state change, so a repeat call finds it
            // already published and does nothing.
            if (page != null && page.isPublished == false)
            {
                page.isPublished = true;

                PaintController.Instance.HideUI();

                BFGPlacements.LogPlacement("coloring_page_published");
                TelreVex.MagicBakery.StateManager.Instance.ChangeState(TelreVex.MagicBakery.StateType.RewardPublish);

            }
        }
    }
}
