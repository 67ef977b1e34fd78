/*
 * Drives a button's Animator from pointer events: pointer enter and exit toggle the hover bool,
 * pointer down plays a sound, and a click fires the Click trigger and then the OnClickButton
 * event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Управление состоянием кнопок
/// </summary>
public class ButtonBehaviour : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public event System.Action OnClickButton;

    private const string ANIMATOR_HOVER_KEY = "isHover";
    private const string ANIMATOR_CLICK_KEY = "Click";
    private const string ANIMATOR_IDLE_JELLY = "isJelly";

    [SerializeField]
    private bool _isIdleJelly = true;

    private Animator _localAnimator;
    
    private void OnEnable()
    {
        // Looks up the Animator only while the cached field is null, so later enables reuse the
        // same component.
        _localAnimator = _localAnimator ?? GetComponent<Animator>();
        
        // The jelly flag is applied again on every enable, so the Animator always starts from the
        // serialized setting.
        _localAnimator.SetBool(ANIMATOR_IDLE_JELLY,_isIdleJelly);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        SoundManager.Instance.PlaySfxSound("action_button_sound_view_v2");
    }
    
    public void OnPointerClick(PointerEventData data)
    {
        _localAnimator.SetTrigger(ANIMATOR_CLICK_KEY);
        OnClick();
    }

    private void OnClick()
    {
        OnClickButton?.Invoke();
    }

    public void OnPointerEnter(PointerEventData data)
    {
        _localAnimator.SetBool(ANIMATOR_HOVER_KEY, true);
    }

    public void OnPointerExit(PointerEventData data)
    {
        _localAnimator.SetBool(ANIMATOR_HOVER_KEY, false);
    }
}
