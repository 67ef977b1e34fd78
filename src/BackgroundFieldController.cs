/*
 * Each time the object is enabled, sets the image to the background of the progress art entry
 * whose id matches the player's current location.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Обьект контролирующий смену фона
/// </summary>
public class BackgroundFieldController : MonoBehaviour
{
    [SerializeField] private Image _currentBackground;
    
    private void OnEnable()
    {
        ChangeBackground();
    }

    private void ChangeBackground()
    {
        _currentBackground.sprite = GameManager.Instance.progressArt.content.Find(c => c.id == PlayerProgressManager.Instance.progress.currentLocation).background;
    }
}
