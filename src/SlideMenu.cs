/*
 * Slides this panel horizontally by one canvas width. Opening a painting moves it left by the
 * canvas width, and a menu click returns it to x = 0. Awake places the painting-position transform
 * one canvas width to the right.
 */
using UnityEngine;

/// <summary>
/// Панель выбора красок и настроек(открывается в момент закрашивания)
/// </summary>
public class SlideMenu : MonoBehaviour
{
    [SerializeField] private RectTransform _canvas;
    [SerializeField] private RectTransform _paintingPosition;
    
    private RectTransform _contentPosition;
    private float _offset;

    private void Awake()
    {
        _contentPosition = GetComponent<RectTransform>();
        _paintingPosition.anchoredPosition3D = new Vector3(_canvas.sizeDelta.x, _paintingPosition.anchoredPosition3D.y, _paintingPosition.anchoredPosition3D.z);
       // The offset is the negative canvas width, for example -1080 for a width of 1080. It is
       // read once in Awake, so later canvas resizes are not reflected.
       _offset = -_canvas.sizeDelta.x;
    }

    private void OnEnable()
    {
        PaintController.MenuScreenClick += StartMenu;
        PaintController.OnPaintingOpen += StartPainter;
    }

    private void OnDisable()
    {
        PaintController.MenuScreenClick -= StartMenu;
        PaintController.OnPaintingOpen -= StartPainter;
    }

    private void StartPainter(PaintSettings paint)
    {
        _contentPosition.anchoredPosition3D = new Vector3(_offset, _contentPosition.anchoredPosition3D.y, _contentPosition.anchoredPosition3D.z);
    }

    private void StartMenu()
    {
        _contentPosition.anchoredPosition3D = new Vector3(0, _contentPosition.anchoredPosition3D.y, _contentPosition.anchoredPosition3D.z);
    }
}
