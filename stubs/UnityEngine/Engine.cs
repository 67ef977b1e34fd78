// Stand-in for the Unity engine's services: application settings, clock, log, input, maths and
// colours. What the device or the build would decide is a setting here that the host may change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Application
    {
        public static string version { get; set; } = "1.0";
        public static string identifier { get; set; } = "com.example.game";
        public static bool isMobilePlatform { get; set; }
        public static bool isEditor { get; set; }
        public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class Time
    {
        /// <summary>
        /// A fixed sixtieth of a second; in Unity, deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public const float deltaTime = 1f / 60f;
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Input
    {
        internal static KeyCode[] keysDown = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(keysDown, key) >= 0;
        }
    }

    public static class Debug
    {
        public static readonly List<string> Logs = new List<string>();

        public static void Log(object message)
        {
            // A null message throws here, whereas Unity's Debug.Log writes "Null".
            Logs.Add(message.ToString());
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            // Unity records this as an error entry; here it is an ordinary log line with an
            // "ERROR: " prefix.
            Log("ERROR: " + message);
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f, MidpointRounding.ToEven);
        }
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return minInclusive < maxExclusive ? _random.Next(minInclusive, maxExclusive) : minInclusive;
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + _random.Next((1 << 24) + 1) / (float)(1 << 24) * (maxInclusive - minInclusive);
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// A sprite's area of its texture; nothing here reads it back.
    /// </summary>
    public struct Rect
    {
        /// <summary>
        /// The arguments are dropped, while Unity's Rect keeps its position and size.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class ColorUtility
    {
        /// <summary>
        /// Reads #RRGGBB and #RRGGBBAA; anything else fails and leaves the colour at its default.
        /// </summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = default(Color);
            // Unity also accepts #RGB, #RGBA and colour names such as red, all of which fail here.
            if (htmlString == null || !htmlString.StartsWith("#") || (htmlString.Length != 7 && htmlString.Length != 9) ||
                !uint.TryParse(htmlString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
                return false;
            if (htmlString.Length == 7)
                value = (value << 8) | 0xFF;
            color = new Color((value >> 24) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
            return true;
        }
    }
}
