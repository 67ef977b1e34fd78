using UnityEngine;
using TelreVex.MagicBakery.Extension;

namespace TelreVex.MagicBakery
{
    /// <summary>
    /// Holds the game's current state; it also runs the coroutines of objects that may be disabled.
    /// </summary>
    public class StateManager : MonoBehaviour
    {
        static StateManager _instance;
        public static StateManager Instance
        {
            get { return _instance ?? (_instance = MonoBehaviourExtensions.FindOrCreate<StateManager>()); }
        }

        public StateType currentState;

        public void ChangeState(StateType state)
        {
            currentState = state;
            Debug.Log("State: " + state);
            StateController.ChangeState(state);
        }
    }
}
