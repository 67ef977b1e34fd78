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

        /// <summary>
        /// The scene's object of this type, or a new one; either way it survives scene loads.
        /// </summary>
        public static T FindOrCreate<T>() where T : MonoBehaviour
        {
            T instance = Object.FindObjectOfType(typeof(T)) as T ?? new GameObject(typeof(T).Name).AddComponent<T>();
            Object.DontDestroyOnLoad(instance.gameObject);
            return instance;
        }
    }
}
