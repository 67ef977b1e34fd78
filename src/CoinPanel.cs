/*
 * Shows the player's coin count, refreshing it on enable and on each purchases update while
 * enabled. A click opens the Bank state, but only when no tutorial is active; it also plays a
 * sound and records Main as the last purchase location.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TelreVex.MagicBakery;
using TMPro;

/// <summary>
/// Показ количества монет и Кнопка для перехода в "Магазин"
/// </summary>
public class CoinPanel : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private TextMeshProUGUI _cointCount;

    private void OnEnable()
    {
        PurchasesController.OnUpdatePurchases += CoinsChanged;
        SetCurrentValue(PlayerProgressManager.Instance.progress.coins);
    }

    private void OnDisable()
    {
        PurchasesController.OnUpdatePurchases -= CoinsChanged;
    }
    
    private void CoinsChanged()
    {
        SetCurrentValue(PlayerProgressManager.Instance.progress.coins);
    }

    private void SetCurrentValue(int count)
    {
        _cointCount.text = count.ToString();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks are ignored entirely while any tutorial is active, including the sound.
        if (TutorialMetaGame.IsAnyTutorialActive)
            return;

        SoundManager.Instance.PlaySfxSound("gui_button_sound_v4");
        TelreVex.MagicBakery.StateManager.Instance.ChangeState(TelreVex.MagicBakery.StateType.Bank);
        PurchasesController.Instance.lastPurchaseLocation = AnalyticsConstantEvents.Locations.Main;
    }
}
