using UnityEngine;

/// <summary>
/// A screen of the main menu, shown by ScreensController under its name.
/// </summary>
public class ScreenViewerBase : MonoBehaviour
{
    [SerializeField] private MapEnums.ScreenName _screenName;

    public MapEnums.ScreenName ScreenName
    {
        get { return _screenName; }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
