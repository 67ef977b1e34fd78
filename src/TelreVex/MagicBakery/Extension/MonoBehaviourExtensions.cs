using UnityEngine;
using TelreVex.MagicBakery.Match2.Model;

namespace TelreVex.MagicBakery.Extension
{
    /// <summary>
    /// Monobehaviour extension methods.
    /// </summary>
    public static class MonoBehaviourExtensions
    {
        private const string UpdateMatrixMethod = "UpdateMatrix";

        /// <summary>
        /// Broadcasts the matrix to every script on this component's GameObject that defines
        /// UpdateMatrix. DontRequireReceiver makes the call a no-op, with no error, when no script
        /// has it.
        /// </summary>
        public static void SendMatrixUpdate(this MonoBehaviour component, FieldMatrix matrix)
        {
            component.SendMessage(UpdateMatrixMethod, matrix, SendMessageOptions.DontRequireReceiver);
        }
    }
}
