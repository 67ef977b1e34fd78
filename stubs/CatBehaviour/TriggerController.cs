// Stand-in for the cat-mascot module, which the game only notifies. It counts the notices and logs them.
using UnityEngine;

namespace TelreVex.CatBehaviour
{
    public class TriggerController
    {
        public static readonly TriggerController instance = new TriggerController();

        public int Checks { get; private set; }

        public void ResetTriggerAndCheck()
        {
            Checks++;
            Debug.Log("Cat triggers reset and checked");
        }
    }
}
