/*
 * Tracks which picture is open and whether the painter is in play, raising OnPaintingOpen or
 * MenuScreenClick as that changes. The instance is found or created on first access; HideUI relies
 * on _paintingUI, which MainScene fills when it loads this component.
 */
using TelreVex.MagicBakery.Extension;
using UnityEngine;

/// <summary>
/// The painter: which picture is open, and the switch between it and the menu.
/// </summary>
public class PaintController : MonoBehaviour
{
    public delegate void PaintingOpen(PaintSettings paint);
    public static event PaintingOpen OnPaintingOpen;
    public delegate void MenuClick();
    public static event MenuClick MenuScreenClick;

    static PaintController _instance;
    public static PaintController Instance
    {
        get { return _instance ?? (_instance = MonoBehaviourExtensions.FindOrCreate<PaintController>()); }
    }

    [SerializeField] private GameObject _paintingUI;

    private PaintSettings _currentPaint;

    public PaintingState CurrentPaintingState { get; private set; }

    public PaintSettings GetCurrentPaint()
    {
        return _currentPaint;
    }

    public void OpenPainting(PaintSettings paint)
    {
        _currentPaint = paint;
        // State and paint are set before the event fires, so listeners already see InGame and the
        // new paint.
        CurrentPaintingState = PaintingState.InGame;
        if (OnPaintingOpen != null)
            OnPaintingOpen(paint);
    }

    public void OpenMenu()
    {
        // The last paint is kept, so GetCurrentPaint still returns it after the menu opens.
        CurrentPaintingState = PaintingState.None;
        if (MenuScreenClick != null)
            MenuScreenClick();
    }

    public void HideUI()
    {
        _paintingUI.SetActive(false);
    }
}
