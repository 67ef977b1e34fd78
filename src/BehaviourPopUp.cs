using UnityEngine;

/// <summary>
/// A popup; closing it tells those waiting for it.
/// </summary>
public class BehaviourPopUp : MonoBehaviour
{
    public delegate void PopUpDisabled();
    public static event PopUpDisabled OnPopUpDisabled;

    private void OnDisable()
    {
        if (OnPopUpDisabled != null)
            OnPopUpDisabled();
    }
}
