// Stand-in for UnityEngine (the Unity engine), written from this game's callers: the headless player (log, application, time, screen, input).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        private static bool s_raising;

        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogWarning(object message) => Write(message, LogType.Warning);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogException(Exception exception) => Write(exception, LogType.Exception);

        // Lines are drawn in the editor's scene view only; a player draws nothing.
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

        // Prints to the console and raises Application.logMessageReceived; a message logged by a handler
        // is printed without raising the event again.
        private static void Write(object message, LogType type)
        {
            string condition = message is Exception e ? $"{e.GetType().Name}: {e.Message}" : message?.ToString() ?? "Null";
            string stackTrace = message is Exception ex ? ex.StackTrace ?? "" : new System.Diagnostics.StackTrace(2, true).ToString();
            Console.WriteLine(type == LogType.Log ? condition : $"{type}: {condition}");
            if (s_raising)
                return;
            s_raising = true;
            try
            {
                Application.RaiseLog(condition, stackTrace, type);
            }
            finally
            {
                s_raising = false;
            }
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        public static string productName => "Pelrero";
        public static string version => "1.0.0";
        public static bool isEditor => false;
        public static bool isFocused => true;
        public static int targetFrameRate { get; set; } = -1;

        private static string s_persistentDataPath;

        // <local application data>/<product name>, created on first use.
        public static string persistentDataPath => s_persistentDataPath ??= Directory.CreateDirectory(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), productName)).FullName;

        // Stand-in only: set by Quit(), for the host program that runs the frames to stop.
        public static bool QuitRequested { get; private set; }

        public static void Quit() => QuitRequested = true;
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        internal static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        // Stand-in's hook for the host program: runs one frame lasting dt real seconds
        // (Start, FixedUpdate, Update, due Invoke/coroutine/Destroy calls, LateUpdate of the live MonoBehaviours).
        public static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            unscaledTime += dt;
            time += deltaTime;
            Input.NextFrame();
            PlayerLoop.RunFrame();
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;

        public override string ToString() => $"{width} x {height} @ {refreshRate}Hz";
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; }
        private static int s_refreshRate = 60;

        // The headless display offers two modes, 1280 x 720 and 1920 x 1080, at the refresh rate set last.
        public static Resolution[] resolutions => new[] { (1280, 720), (1920, 1080) }
            .Select(m => new Resolution { width = m.Item1, height = m.Item2, refreshRate = s_refreshRate }).ToArray();

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
            if (preferredRefreshRate > 0)
                s_refreshRate = preferredRefreshRate;
        }
    }

    // The input of a headless player: nothing is pressed unless the host program or a test sets it. What they set between
    // frames is seen from the next frame on; ...Down/...Up answer true in the one frame in which the state changed.
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>(), s_keysNow = new HashSet<KeyCode>(), s_keysBefore = new HashSet<KeyCode>();
        private static readonly HashSet<int> s_buttons = new HashSet<int>(), s_buttonsNow = new HashSet<int>(), s_buttonsBefore = new HashSet<int>();
        private static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();

        // Pixels from the bottom-left corner of the screen.
        public static Vector3 mousePosition { get; set; }
        public static bool anyKeyDown => s_keysNow.Except(s_keysBefore).Any() || s_buttonsNow.Except(s_buttonsBefore).Any();
        public static bool GetKey(KeyCode key) => s_keysNow.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_keysNow.Contains(key) && !s_keysBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !s_keysNow.Contains(key) && s_keysBefore.Contains(key);
        public static bool GetMouseButton(int button) => s_buttonsNow.Contains(button);
        public static bool GetMouseButtonDown(int button) => s_buttonsNow.Contains(button) && !s_buttonsBefore.Contains(button);
        public static float GetAxis(string axisName) => s_axes.TryGetValue(axisName, out var value) ? value : 0f;

        // Stand-in only, for the host program and tests: holds or releases a key or a mouse button (0 left, 1 right, 2 middle),
        // sets an axis ("Mouse X", "Mouse Y", "Mouse ScrollWheel") until it is set again.
        public static void SetKey(KeyCode key, bool held) => Set(s_keys, key, held);
        public static void SetMouseButton(int button, bool held) => Set(s_buttons, button, held);
        public static void SetAxis(string axisName, float value) => s_axes[axisName] = value;

        private static void Set<T>(HashSet<T> set, T item, bool held)
        {
            if (held)
                set.Add(item);
            else
                set.Remove(item);
        }

        // At the start of each frame: what was held becomes the previous state, what is set now the current one.
        internal static void NextFrame()
        {
            Copy(s_keysNow, s_keysBefore);
            Copy(s_keys, s_keysNow);
            Copy(s_buttonsNow, s_buttonsBefore);
            Copy(s_buttons, s_buttonsNow);
        }

        private static void Copy<T>(HashSet<T> from, HashSet<T> to)
        {
            to.Clear();
            to.UnionWith(from);
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        English
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    // Characters keep their ASCII codes; the other keys follow.
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Exclaim, DoubleQuote, Dollar = 36, Percent, Quote = 39, LeftParen, RightParen, Plus = 43, Comma, Minus, Period, Slash,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon, Semicolon, Less, Equals, Greater, Question, At,
        LeftBracket = 91, Backslash, RightBracket, Caret, Underscore, BackQuote,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftCurlyBracket, Pipe, RightCurlyBracket, Tilde,
        KeypadPeriod = 256, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEquals,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, RightCommand, LeftCommand, LeftWindows, RightWindows
    }

    public static class LayerMask
    {
        // The project's layer table is not available: the built-in layers, then other names get the
        // free layers 8..31 in the order they are first asked for.
        private static readonly List<string> s_layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

        public static int NameToLayer(string layerName)
        {
            int i = s_layers.IndexOf(layerName);
            if (i < 0 && s_layers.Count < 32 && !string.IsNullOrEmpty(layerName))
            {
                s_layers.Add(layerName);
                i = s_layers.Count - 1;
            }
            return i;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var n in layerNames)
                if (NameToLayer(n) is int i && i >= 0)
                    mask |= 1 << i;
            return mask;
        }
    }
}
