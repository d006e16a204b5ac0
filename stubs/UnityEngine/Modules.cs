// Stand-in for the Unity engine's modules that the game's scripts call: Debug, Time, Screen, Application,
// PlayerPrefs (kept in the file that PLAYERPREFS_FILE names), Resources (the output's Resources folder and the
// prefabs the host registers), Input (fed by the host; a touch also moves mouse button 0, as on a phone),
// coroutine yields, and the plain state of audio, animation and particles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
        internal static float fixedDeltaTime { get; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float time => Engine.time;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41 }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static bool quitRequested { get; internal set; }
        public static void Quit()
        {
            // Unity shuts the player down after Quit (and ignores it in the Editor); here the
            // prefs are saved and quitRequested is set, but nothing stops, so code after the call
            // keeps running.
            PlayerPrefs.Save();
            quitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string f && f != ""
            ? f : Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return values;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] parts = line.Split('\t', 3);
                    if (parts.Length < 3) continue;
                    string text = Uri.UnescapeDataString(parts[2]);
                    values[Uri.UnescapeDataString(parts[0])] = parts[1] == "i" ? int.Parse(text, CultureInfo.InvariantCulture)
                        : parts[1] == "f" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            var lines = Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
                + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            File.WriteAllLines(FilePath, lines);
        }

        // Host: every key and value, a line each.
        public static string Describe() => string.Join("\n", Values.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => kv.Key + " = " + kv.Value));

        // Forgets what was read, so that the next call reads the file again (a new start of the player).
        public static void Reload() => values = null;
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) => this.text = text;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static void Register(string path, Object asset) => prefabs[path] = asset;

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (prefabs.TryGetValue(path, out Object asset)) return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            string name = Path.GetFileName(path);
            // Only .csv and .txt files become a TextAsset and only .wav an AudioClip here, where
            // Unity also loads other text and audio formats such as .json, .bytes, .mp3 or .ogg.
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
                foreach (string ext in new[] { ".csv", ".txt" })
                    if (File.Exists(Path.Combine(root, path + ext)))
                        return new TextAsset(File.ReadAllText(Path.Combine(root, path + ext))) { name = name };
            if (systemTypeInstance.IsAssignableFrom(typeof(AudioClip)) && File.Exists(Path.Combine(root, path + ".wav")))
                return AudioClip.FromWav(name, File.ReadAllBytes(Path.Combine(root, path + ".wav")));
            return null;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly List<Touch> touches = new List<Touch>();
        static Vector2 mouseDelta;

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        /// <summary>
        /// Only "Mouse X" gives a value, the mouse delta times 0.1 (Unity's default sensitivity);
        /// every other name, "Mouse Y" and "Horizontal" included, gives 0, where Unity reads the
        /// configured axis or throws on an unknown one.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseDelta.x * 0.1f : 0f;

        // Host: one finger for the next frame. Mouse button 0 follows it, as Unity does on a phone.
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            Vector2 last = touches.Count > 0 ? touches[0].position : (Vector2)mousePosition;
            touches.Clear();
            touches.Add(new Touch { position = position, deltaPosition = phase == TouchPhase.Began ? Vector2.zero : position - last, phase = phase });
            SetMouse(0, phase != TouchPhase.Ended && phase != TouchPhase.Canceled, position);
        }

        // Host: a mouse button pressed or released (and the pointer moved) for the next frame.
        public static void SetMouse(int button, bool pressed, Vector2 position)
        {
            mouseDelta = position - (Vector2)mousePosition;
            mousePosition = position;
            if (pressed && !held[button]) down[button] = true;
            if (!pressed && held[button]) up[button] = true;
            held[button] = pressed;
        }

        internal static void EndFrame()
        {
            Array.Clear(down, 0, 3);
            Array.Clear(up, 0, 3);
            mouseDelta = Vector2.zero;
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++)
                touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
        }

        internal static void Clear()
        {
            EndFrame();
            Array.Clear(held, 0, 3);
            touches.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = (float)lengthSamples / frequency };

        /// <summary>
        /// Unlike Unity's clip, only the length is kept: data size over byte rate from a canonical
        /// 44-byte header, e.g. 176400 bytes at 88200 bytes per second give 2 s.
        /// </summary>
        internal static AudioClip FromWav(string name, byte[] data)
        {
            float length = 0;
            if (data.Length >= 44)
            {
                int byteRate = BitConverter.ToInt32(data, 28);
                int size = BitConverter.ToInt32(data, 40);
                if (byteRate > 0) length = (float)size / byteRate;
            }
            return new AudioClip { name = name, length = length };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        /// <summary>
        /// Stays true after Play until Stop; in Unity it turns false once a non-looping clip has
        /// finished.
        /// </summary>
        public bool isPlaying { get; private set; }
        // What this source was asked to play, in order (clips and one-shots).
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            isPlaying = clip != null;
            if (clip != null) played.Add(clip);
        }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null) played.Add(oneShot);
        }
        internal override void CopyFrom(Component original, Func<object, object> map)
        {
            base.CopyFrom(original, map);
            var o = (AudioSource)original;
            clip = o.clip;
            volume = o.volume;
            loop = o.loop;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        /// <summary>
        /// Matches only the exact string given to Play; Unity also accepts the layer-qualified
        /// path, such as "Base Layer.Jump".
        /// </summary>
        public bool IsName(string name) => state == name;
    }

    // Plays named states: a state's length comes from stateLengths (1 s when not given).
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, float> stateLengths = new Dictionary<string, float>();
        public string currentState = "";
        float stateTime;

        public void Play(string stateName)
        {
            currentState = stateName;
            stateTime = 0;
        }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Play(stateName);
            stateTime = normalizedTime * Length;
        }
        float Length => stateLengths.TryGetValue(currentState, out float l) && l > 0 ? l : 1f;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => new AnimatorStateInfo { state = currentState, normalizedTime = stateTime / Length };
        internal void Advance(float dt) => stateTime += dt;
        internal override void CopyFrom(Component original, Func<object, object> map)
        {
            base.CopyFrom(original, map);
            var o = (Animator)original;
            foreach (var kv in o.stateLengths) stateLengths[kv.Key] = kv.Value;
            currentState = o.currentState;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing sets isPlaying back to false; in Unity it turns false once a non-looping system
        /// has finished.
        /// </summary>
        public void Play() => isPlaying = true;
    }
}
