/*
 * Shows each listed screen whose ScreenName matches the request and hides all the others, so
 * duplicate names would all show.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Обьект управления страницами
/// </summary>
public class ScreensController : MonoBehaviour
{
    [SerializeField] private GameObject _topPanel;
    [SerializeField] private List<ScreenViewerBase> _screens;
    
    public void ChangePage(MapEnums.ScreenName screenName)
    {
        foreach (var screen in _screens)
        {
            if (screen.ScreenName == screenName)
            {
                screen.Show();
            }
            else
            {
                screen.Hide();
            }
        }
    }

}
