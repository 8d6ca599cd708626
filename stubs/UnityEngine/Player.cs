// Stand-in for UnityEngine (the Unity engine), written from this game's callers: the headless player (log, application, time, screen, input).
using System;
using System.Collections.Generic;
using System.IO;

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

        // The headless player offers its current mode only.
        public static Resolution[] resolutions => new[] { new Resolution { width = width, height = height, refreshRate = s_refreshRate } };

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
            if (preferredRefreshRate > 0)
                s_refreshRate = preferredRefreshRate;
        }
    }

    // A headless player: no key or button is ever pressed, the mouse stays at the origin.
    public static class Input
    {
        public static bool anyKeyDown => false;
        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetKey(KeyCode key) => false;
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static float GetAxis(string axisName) => 0f;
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
