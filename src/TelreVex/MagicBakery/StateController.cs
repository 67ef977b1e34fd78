namespace TelreVex.MagicBakery
{
    /// <summary>
    /// Tells the screens of each change of the game's state.
    /// </summary>
    public class StateController
    {
        public delegate void StateChanged(StateType state);
        public static event StateChanged OnStateChanged;

        public static void ChangeState(StateType state)
        {
            if (OnStateChanged != null)
                OnStateChanged(state);
        }
    }
}
