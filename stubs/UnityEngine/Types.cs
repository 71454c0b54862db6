// Stand-in for the game engine's value types and services (UnityEngine): input, application, resources,
// sound, animation, colours and JSON. Only the members that the scripts and the start call.
using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public static class ColorUtility
    {
        /// <summary>
        /// Parses #RRGGBB and #RRGGBBAA.
        /// </summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color();
            string hex = htmlString.Substring(1);
            uint value;
            // Three- and four-digit forms and colour names such as red, which Unity also parses,
            // give false here.
            if (!htmlString.StartsWith("#") || (hex.Length != 6 && hex.Length != 8)
                || !uint.TryParse(hex, NumberStyles.HexNumber, null, out value))
            {
                return false;
            }
            if (hex.Length == 6)
            {
                value = value << 8 | 0xFF;
            }
            color = new Color((value >> 24) / 255f, (value >> 16 & 0xFF) / 255f, (value >> 8 & 0xFF) / 255f, (value & 0xFF) / 255f);
            return true;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool multiTouchEnabled;

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        /// <summary>
        /// Fixed to LinuxPlayer, whereas Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        /// <summary>
        /// QUIZ_DATA_DIR, else a folder under the user's local application data.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("QUIZ_DATA_DIR");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Quiz");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[url] " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("[quit]");
            Engine.quitRequested = true;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A Sprite named path when Resources/path.png lies beside the program, else null.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            // Any T other than Sprite gives null here, because the cast to T fails; Unity loads
            // assets of the requested type.
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
            {
                return null;
            }
            return new Sprite { name = path } as T;
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
        byte[] data;

        public Texture2D(int width, int height)
        {
        }

        public bool LoadImage(byte[] data)
        {
            this.data = data;
            return true;
        }
    }

    public class WWW
    {
        public WWW(string url)
        {
        }

        /// <summary>
        /// Nothing is fetched: the request is done at once with null text and texture, unlike
        /// Unity's WWW, which downloads the URL.
        /// </summary>
        public bool isDone { get { return true; } }
        public string text { get { return null; } }
        public Texture2D texture { get { return null; } }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (AudioListener.volume > 0f)
            {
                Console.WriteLine("[sound] " + clip.name);
            }
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animator : Behaviour
    {
        string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // Newtonsoft also fills dictionaries and nullable fields, which Unity's JsonUtility
            // does not support.
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
