using System;
using UnityEngine;

namespace Social
{
    /// <summary>
    /// The player as Facebook knows them.
    /// </summary>
    public class User
    {
        public static bool HasFacebookId()
        {
            string id;
            return PlayerProgressManager.Instance.progress.social.TryGetValue("fb", out id) && !string.IsNullOrEmpty(id);
        }

        /// <summary>
        /// No art ships, so the player's picture is a blank placeholder.
        /// </summary>
        public static void GetUserImage(Action<Sprite> callback)
        {
            Sprite image = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            image.name = "UserImage";
            callback(image);
        }
    }
}
