/*
 * Subscribes ChangePage to every tab button's ChooseScreen on Start and opens the Game page first.
 * ChangePage logs placements for Inspiration and Workshop only. It then marks just the matching
 * button as active, shows the matching screen, recalculates the horizontal layout, raises the
 * static OnPageChanged event and asks the trigger controller to reset and check again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Главный обьект "Нижней панели"
/// </summary>
public class BottomPanelController : MonoBehaviour
{
    public delegate void CurrentSceen(MapEnums.ScreenName screenName);
    public static event CurrentSceen OnPageChanged;
    [SerializeField] private Animator _startButton;
    [SerializeField] private ScreensController _screensController;
    [SerializeField] private List<BottomPanelButton> _bottomButtons;
    [SerializeField] private HorizontalLayoutGroup _horizontalLayoutGroup;

    private void Start()
    {
        foreach (var button in _bottomButtons)
        {
            button.ChooseScreen += ChangePage;
        }
     
        // The first page is Game, which falls through the switch below, so no placement is logged
        // for it.
        ChangePage(MapEnums.ScreenName.Game);
    }

    /// <summary>
    /// Смена страниц
    /// </summary>
    /// <param name="screenName"></param>
    public void ChangePage(MapEnums.ScreenName screenName)
    {
        switch (screenName)
        {
            case MapEnums.ScreenName.Inspiration:
                BFGPlacements.LogPlacement("inspiration_open");
                break;
            case MapEnums.ScreenName.Workshop:
                BFGPlacements.LogPlacement("workshop_open");
                break;
        }
        _bottomButtons.ForEach(b => b.BottomButtonClick(b.ScreenName == screenName));
        _screensController.ChangePage(screenName);
        // Forces a horizontal layout pass straight after the icons swap.
        _horizontalLayoutGroup.SetLayoutHorizontal();
        if (OnPageChanged != null)
            OnPageChanged(screenName);

        TelreVex.CatBehaviour.TriggerController.instance.ResetTriggerAndCheck();
    }

}
