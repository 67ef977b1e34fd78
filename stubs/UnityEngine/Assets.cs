// Stand-in for Unity's assets: sprites, materials, textures with real pixels, audio clips played
// through an AudioSource, and the Animator's parameters. Nothing is rendered or heard; a played clip
// is logged.
using System;
using System.Collections.Generic;
using BigGustave;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite();
        }
    }

    public class Material : Object
    {
    }

    public class Texture2D : Object
    {
        private readonly Color[] _pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            _pixels = new Color[width * height];
        }

        public int width { get; }
        public int height { get; }

        /// <summary>
        /// Coordinates outside the texture wrap around, as with Unity's default Repeat mode.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            return _pixels[Wrap(y, height) * width + Wrap(x, width)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && x < width && y >= 0 && y < height)
                _pixels[y * width + x] = color;
        }

        public void Apply()
        {
        }

        /// <summary>
        /// Row 0 of the texture is its bottom row, so it is the last row of the image.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            var builder = PngBuilder.Create(width, height, true);
            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    var c = GetPixel(x, y);
                    builder.SetPixel(new Pixel(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a), false), x, height - 1 - y);
                }
            }
            return builder.Save();
        }

        private static int Wrap(int value, int size)
        {
            return ((value % size) + size) % size;
        }

        private static byte ToByte(float value)
        {
            return (byte)Math.Round(Math.Clamp(value, 0f, 1f) * 255f);
        }
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> Played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            Played.Add(clip);
            Debug.Log("Audio: " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> Parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            Parameters[name] = value;
        }

        /// <summary>
        /// A trigger stays set until a transition would use it; nothing here plays one.
        /// </summary>
        public void SetTrigger(string name)
        {
            Parameters[name] = true;
        }
    }
}
