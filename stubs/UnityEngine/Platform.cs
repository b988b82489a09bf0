// Stand-in for Unity's device and platform classes: Input, Screen, Application, PlayerPrefs and the
// Android bridge. The host sets the finger and the screen; PlayerPrefs live in one file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        public static bool fingerDown;
        public static Vector3 mousePosition;
        /// <summary>
        /// The button number is ignored, so every button reads the one host-set finger; Unity
        /// reports each mouse button separately.
        /// </summary>
        public static bool GetMouseButton(int button) => fingerDown;
    }

    public static class Screen
    {
        public static int width, height;
        public static float dpi;
    }

    public enum RuntimePlatform { Android, WindowsEditor }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int targetFrameRate;
        public static string persistentDataPath =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cart-runner-data");

        /// <summary>
        /// Only prints the URL, where Unity hands it to the device to open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open: " + url);
        public static void LoadLevel(int index) => Engine.LoadScene(index);

        // A blank 1x1 PNG stands in for the screenshot.
        public static void CaptureScreenshot(string file)
        {
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(Path.Combine(persistentDataPath, file), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
        }
    }

    // Read from persistentDataPath when first used there, written by Save.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string from;
        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> P
        {
            get
            {
                if (from == Application.persistentDataPath) return prefs;
                from = Application.persistentDataPath;
                prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
                return prefs;
            }
        }

        public static int GetInt(string key) => P.TryGetValue(key, out string v) ? int.Parse(v) : 0;
        public static float GetFloat(string key) => P.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static string GetString(string key) => P.TryGetValue(key, out string v) ? v : "";
        public static void SetInt(string key, int value) => P[key] = value.ToString();
        public static void SetFloat(string key, float value) => P[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => P[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(file, P.Select(p => p.Key + "\t" + p.Value));
        }
    }

    // A device stand-in for the calls the scripts make: display metrics come from Screen, an Intent
    // keeps its action, type and extras, and the activity's startActivity prints what is shared.
    public class AndroidJavaObject : IDisposable
    {
        string cls;
        Dictionary<string, object> f = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) { cls = className; }
        public void Dispose() { }
        public override string ToString() => f.TryGetValue("uri", out object u) ? (string)u : cls;

        public T Get<T>(string field) => (T)f[field];

        public T GetStatic<T>(string field) => (T)(field == "currentActivity" ? new AndroidJavaObject("activity")
            : field == "ACTION_SEND" ? "android.intent.action.SEND" : (object)("android.intent.extra." + field.Substring(6)));

        public T Call<T>(string method, params object[] args)
        {
            if (method.StartsWith("get")) return (T)(object)new AndroidJavaObject(method);
            f[method == "putExtra" ? (string)args[0] : method] = args[args.Length - 1];
            return (T)(object)this;
        }

        public void Call(string method, params object[] args)
        {
            if (method == "getRealMetrics")
            {
                var m = ((AndroidJavaObject)args[0]).f;
                m["density"] = Screen.dpi / 160;
                m["heightPixels"] = Screen.height;
                m["widthPixels"] = Screen.width;
            }
            else if (method == "startActivity")
            {
                var i = ((AndroidJavaObject)((AndroidJavaObject)args[0]).f["intent"]).f;
                Console.WriteLine($"share: {i["android.intent.extra.TEXT"]} | {i["android.intent.extra.STREAM"]} | {i["setType"]}");
            }
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            var o = new AndroidJavaObject(cls);
            o.f[method == "parse" ? "uri" : "intent"] = args[0];
            return (T)(object)o;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
