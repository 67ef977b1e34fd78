using UnityEngine;

/// <summary>
/// Turns the Escape key, Android's back key, into the game's return.
/// </summary>
public class InputListener : MonoBehaviour
{
    public delegate void Return();
    public static event Return OnReturn;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && OnReturn != null)
            OnReturn();
    }
}
