// Stand-in for Unity's runtime services the scripts call: Time, Input, PlayerPrefs (in memory),
// Debug, Application, Resources (prefabs in the plain scene format, images as Sprites), assets,
// AudioSource, WWW (a real HTTP GET or a file read), JsonUtility and the Java bridge of a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Space, Return, Escape, Backspace
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool anyKeyDown { get { return keysDown.Count > 0 || mouseDown; } }
        internal static void EndFrame() { keysDown.Clear(); mouseDown = false; }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();
        internal static bool changed;

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; changed = true; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; changed = true; }
        public static void DeleteAll() { values.Clear(); changed = true; }

        internal static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var p in values.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                string kind = p.Value is int ? "i" : "s";
                string text = Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture);
                sb.Append(kind).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            return sb.ToString();
        }

        internal static void Load(string text)
        {
            values.Clear();
            foreach (string line in text.Split('\n'))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), value = Unescape(parts[2]);
                var inv = System.Globalization.CultureInfo.InvariantCulture;
                if (parts[0] == "i") values[key] = int.Parse(value, inv);
                else values[key] = value;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length) { char c = s[++i]; sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c); }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Host.Logs.Add(text);
            if (Host.Echo) Console.WriteLine(text);
        }
    }

    public enum SystemLanguage
    {
        Unknown, Chinese, English, French, German, Japanese, Korean, Russian, Spanish, ChineseSimplified, ChineseTraditional
    }

    public static class Application
    {
        static SystemLanguage? language;
        public static SystemLanguage systemLanguage
        {
            get { return language ?? FromCulture(System.Globalization.CultureInfo.CurrentUICulture); }
            internal set { language = value; }
        }

        static SystemLanguage FromCulture(System.Globalization.CultureInfo c)
        {
            string n = c.Name;
            if (n.StartsWith("zh")) return n.Contains("Hant") || n.EndsWith("TW") || n.EndsWith("HK") || n.EndsWith("MO") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
            switch (c.TwoLetterISOLanguageName)
            {
                case "en": case "iv": return SystemLanguage.English;
                case "ja": return SystemLanguage.Japanese;
                case "ko": return SystemLanguage.Korean;
                case "fr": return SystemLanguage.French;
                case "de": return SystemLanguage.German;
                case "ru": return SystemLanguage.Russian;
                case "es": return SystemLanguage.Spanish;
            }
            return SystemLanguage.Unknown;
        }

        public static string dataPath { get { return Host.DataPath; } }
        public static string streamingAssetsPath { get { return Path.Combine(Host.DataPath, "StreamingAssets"); } }
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); Host.QuitRequested = true; }
    }

    public sealed class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        internal static Texture2D FromBytes(byte[] data)
        {
            if (data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
                return new Texture2D(BigEndian(data, 16), BigEndian(data, 20));
            return new Texture2D(8, 8);
        }
        static int BigEndian(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        internal static Dictionary<string, Sprite> named = new Dictionary<string, Sprite>();

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }

        // The one Sprite of a resource path or scene name: the image where it exists, else a blank.
        internal static Sprite Named(string path)
        {
            Sprite s;
            if (named.TryGetValue(path, out s)) return s;
            string file = Resources.FindFile(path, Resources.imageExtensions);
            Texture2D tex = file != null ? Texture2D.FromBytes(File.ReadAllBytes(file)) : new Texture2D(1, 1);
            s = new Sprite { texture = tex, rect = new Rect(0, 0, tex.width, tex.height) };
            s.name = Path.GetFileName(path);
            named[path] = s;
            return s;
        }
    }

    public sealed class Font : Object { }

    public sealed class AudioClip : Object
    {
        internal static Dictionary<string, AudioClip> named = new Dictionary<string, AudioClip>();
        internal static AudioClip Named(string name)
        {
            AudioClip c;
            if (!named.TryGetValue(name, out c)) named[name] = c = new AudioClip { name = name };
            return c;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] internal AudioClip m_Clip;
        [SerializeField] internal float m_Volume = 1;
        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Debug.Log("Audio: plays " + (clip == null ? "nothing" : clip.name)); }
        public void PlayDelayed(float delay) { Engine.After(delay, () => { if (!destroyed) Play(); }); }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null) Debug.Log("Audio: plays " + clip.name);
        }
    }

    public static class Resources
    {
        internal static readonly string[] imageExtensions = { ".png", ".PNG", ".jpg", ".jpeg" };
        internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        static string Root { get { return Path.Combine(Host.DataPath, "Resources"); } }

        internal static string FindFile(string path, string[] extensions)
        {
            foreach (string ext in extensions)
            {
                string f = Path.Combine(Root, path + ext);
                if (File.Exists(f)) return f;
            }
            return null;
        }

        public static Object Load(string path) { return Load<GameObject>(path); }

        public static T Load<T>(string path) where T : Object
        {
            Type t = typeof(T);
            if (t == typeof(GameObject) || t == typeof(Object))
            {
                GameObject go;
                if (prefabs.TryGetValue(path, out go)) return (T)(Object)go;
                string file = FindFile(path, new[] { ".prefab" });
                if (file == null) return null;
                go = SceneLoader.Load(File.ReadAllText(file), true, path + ".prefab").FirstOrDefault();
                prefabs[path] = go;
                return (T)(Object)go;
            }
            if (t == typeof(Sprite)) return FindFile(path, imageExtensions) == null ? null : (T)(Object)Sprite.Named(path);
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (typeof(T) != typeof(Sprite) || !Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Where(f => imageExtensions.Contains(Path.GetExtension(f)))
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (T)(Object)Sprite.Named(path + "/" + Path.GetFileNameWithoutExtension(f))).ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class WWW : IDisposable
    {
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(3) };
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public string text
        {
            get { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); }
        }
        public Texture2D texture { get { return Texture2D.FromBytes(bytes); } }

        public WWW(string url)
        {
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    var response = client.GetAsync(url).GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    else bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                }
                else
                {
                    string path = url.StartsWith("file://") ? url.Substring(7) : url;
                    bytes = File.ReadAllBytes(path);
                }
            }
            catch (Exception ex)
            {
                error = ex is System.Threading.Tasks.TaskCanceledException ? "Request timeout" : ex.GetBaseException().Message;
            }
        }

        public void Dispose() { }
    }

    public static class JsonUtility
    {
        static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) { return System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, options); }
    }

    // The Java bridge of a device: each call is recorded in Calls, and plain objects come back.
    public class AndroidJavaObject : IDisposable
    {
        public static List<string> Calls = new List<string>();
        protected string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public T GetStatic<T>(string fieldName)
        {
            Calls.Add(className + "." + fieldName);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
            return default(T);
        }
        public void CallStatic(string methodName, params object[] args)
        {
            Calls.Add(className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject j ? j.className : Convert.ToString(a))) + ")");
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
