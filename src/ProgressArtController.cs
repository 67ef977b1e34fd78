using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TelreVex.MagicBakery;

/// <summary>
/// Обьект контроля смены эпизодов
/// </summary>
public class ProgressArtController : MonoBehaviour
{
    [SerializeField] private Image _currentBackground;

    private List<EpisodeProgress> _sortEpisodes;
    private LocationNames _currentArtId;

    private void Awake()
    {
        // Sorted by level so Last below picks the highest level reached.
        _sortEpisodes = GameManager.Instance.episodeProgress.levels.OrderBy(e => e.level).ToList();
    }

    private void OnEnable()
    {
        // Takes the art of the highest episode at or below the next level, e.g. level 4 picks the
        // episode with level 5 if present, else the highest lower one. Throws if no episode
        // qualifies. Read on each enable, as the level may have moved on while disabled.
        _currentArtId = _sortEpisodes.Last(s => s.level <= PlayerProgressManager.Instance.progress.currentLevel + 1).artId;
        // The unlock runs only when an episode starts exactly at the next level and its art is not
        // yet the saved location, so it happens once.
        if (_sortEpisodes.Any(s => s.level == PlayerProgressManager.Instance.progress.currentLevel + 1) && !PlayerProgressManager.Instance.progress.currentLocation.Equals(_currentArtId))
        {
            TelreVex.MagicBakery.StateManager.Instance.ChangeState(TelreVex.MagicBakery.StateType.EpisodeUnlocked);
            SetNewBackground();
        }
        else
        {
            ChangeBackground();
        }
    }

    /// <summary>
    /// Смена фона
    /// </summary>
    private void ChangeBackground()
    {
        _currentBackground.sprite = GameManager.Instance.progressArt.content.Find(c => c.id == PlayerProgressManager.Instance.progress.currentLocation).background;
    }

    /// <summary>
    /// Открытие нового фона
    /// </summary>
    private void SetNewBackground()
    {
        _currentBackground.sprite = GameManager.Instance.progressArt.content.Find(c => c.id == _currentArtId).background;
        // Saving the location prevents the unlock from repeating on the next enable.
        PlayerProgressManager.Instance.progress.currentLocation = _currentArtId;
        PlayerProgressManager.Instance.SaveProgress();
    }
}
