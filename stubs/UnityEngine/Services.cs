// Stand-in for the Unity engine: Time, Input, KeyCode, Debug, Application, Screen and PlayerPrefs; it is not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Each frame lasts 0.02 s of real time; game time goes at timeScale.
    /// </summary>
    public static class Time
    {
        internal static double timeExact;
        static float scale = 1f;

        public static float deltaTime { get; private set; } = 0.02f;
        /// <summary>
        /// Read-only and fixed at 0.02 here, whereas in Unity fixedDeltaTime can be set.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        /// <summary>
        /// Always 0.02 here, whatever the frame cost, whereas in Unity it is the real time the last
        /// frame took.
        /// </summary>
        public static float unscaledDeltaTime { get { return 0.02f; } }
        public static float time { get { return (float)timeExact; } }
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = 0.02f * scale;
            timeExact += 0.02 * scale;
        }

        internal static void Reset()
        {
            timeExact = 0;
            scale = 1f;
            deltaTime = 0.02f;
            frameCount = 0;
        }
    }

    /// <summary>
    /// What the host gave for this frame: keys and mouse buttons held and pressed, axes, the mouse position.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 mousePositionValue;

        public static bool anyKey
        {
            get { return held.Count > 0 || pressed.Count > 0; }
        }

        public static Vector3 mousePosition
        {
            get { return mousePositionValue; }
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key) || pressed.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static float GetAxis(string axisName)
        {
            // An axis name the host did not give reads 0 here, whereas Unity throws an
            // ArgumentException for an axis that is not set up in the Input Manager.
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        internal static void EndFrame()
        {
            pressed.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            axes.Clear();
            mousePositionValue = new Vector3(0f, 0f, 0f);
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
        Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
        LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    /// <summary>
    /// The log goes to the error output, as the player's log.
    /// </summary>
    public static class Debug
    {
        public static void LogWarning(object message)
        {
            Console.Error.WriteLine(message ?? "Null");
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message ?? "Null");
        }

        /// <summary>
        /// The exception and the script frames of its stack, without the engine's reflection frames.
        /// </summary>
        public static void LogException(Exception exception)
        {
            string trace = exception.StackTrace ?? "";
            foreach (string engine in new[] { "   at InvokeStub_", "   at System.Reflection." })
            {
                int at = trace.IndexOf(engine);
                if (at >= 0)
                {
                    trace = trace.Substring(0, at);
                }
            }
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message + Environment.NewLine + trace);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public enum ScreenOrientation
    {
        LandscapeLeft = 3
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; }

        public static Resolution[] resolutions
        {
            get { return (Resolution[])EngineHost.Resolutions.Clone(); }
        }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = width, height = height }; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Width and height change at once here, whereas Unity applies a resolution switch only
            // when the current frame has finished.
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            Resolution[] modes = EngineHost.Resolutions;
            Resolution largest = modes.Length > 0 ? modes[modes.Length - 1] : new Resolution { width = 1920, height = 1080 };
            width = largest.width;
            height = largest.height;
            fullScreen = true;
            sleepTimeout = -2;
            orientation = ScreenOrientation.LandscapeLeft;
        }

        static Screen()
        {
            Reset();
        }
    }

    /// <summary>
    /// Strings kept in memory; read from and written to the host's file as one JSON object.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static string path;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            if (path != null)
            {
                File.WriteAllText(path, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
            }
        }

        internal static void Load()
        {
            values = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        internal static void Reset()
        {
            path = null;
            values.Clear();
        }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>
    /// Asserts nothing: three scripts name this namespace and use none of it.
    /// </summary>
    public static class Assert
    {
    }
}
