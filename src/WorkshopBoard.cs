/*
 * Shows its content only while its category is the one most recently raised through the static
 * WorkshopButton.OnTabClick event. It listens only while enabled, and enabling it does not refresh
 * the content.
 */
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

    private void ReactOnOtherTabChange(MapEnums.ContentType category)
    {
        _content.SetActive(category == _category);
    }
}
