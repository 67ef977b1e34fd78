using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Контроллер "Одного из 4 каналов" в мастерской
/// </summary>
public class WorkshopBoard : MonoBehaviour
{
    [SerializeField] private GameObject _content;
    [SerializeField] private MapEnums.ContentType _category;

    public MapEnums.ContentType Category
    {
        get { return _category; }
    }

    private void OnEnable()
    {
        WorkshopButton.OnTabClick += ReactOnOtherTabChange;
       
    }

    private void OnDisable()
    {
        WorkshopButton.OnTabClick -= ReactOnOtherTabChange;
    }

    /// <summary>
    /// Subscribed to tab changes, but currently takes no action.
    /// </summary>
    private void ReactOnOtherTabChange(MapEnums.ContentType category)
    {
        
    }
}
