/*
 * A workshop category tab. ChangeTab raises the static OnTabClick event with this tab's category.
 * Every enabled tab, including this one, then shows its selected image only when that category
 * matches its own.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Кнопка смены категории в мастерской
/// </summary>
public class WorkshopButton : MonoBehaviour
{
    public delegate void TabClick(MapEnums.ContentType category);
    public static event TabClick OnTabClick;
    [SerializeField] private Text _textButton;
    [SerializeField] private Color _normalColor;
    [SerializeField] private Color _activeColor;
    [SerializeField] private Image _selectedState;
    [SerializeField] private MapEnums.ContentType _category;

    
    public MapEnums.ContentType Category 
    {
        get { return _category; }
    }

    private void OnEnable()
    {
        OnTabClick += ReactOnOtherTabChange;
    }

    private void OnDisable()
    {
        OnTabClick -= ReactOnOtherTabChange;
    }

    private void ReactOnOtherTabChange(MapEnums.ContentType category)
    {
        _selectedState.enabled = category == _category;
    }

    public void ChangeTab()
    {
        // With no enabled listener the event is null, and the click does nothing.
        if (OnTabClick != null)
            OnTabClick(_category);
    }
    
}
