// Stand-in for the Unity engine, which is not rebuilt here: time, screen, input, saved settings,
// levels and the audio listener, as the game's scripts and the start use them.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Frames are a fixed step of 1/50 s, scaled by timeScale.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    /// <summary>
    /// The screen size in pixels, which the start sets.
    /// </summary>
    public static class Screen
    {
        public static int width;
        public static int height;
    }

    /// <summary>
    /// Answers with the axes and the button that the start sets for one frame.
    /// </summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static string button;

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return button == buttonName;
        }

        /// <summary>
        /// A press lasts one frame, so the button goes up in the frame in which it went down.
        /// </summary>
        public static bool GetButtonUp(string buttonName)
        {
            return button == buttonName;
        }
    }

    /// <summary>
    /// Saved settings, kept in memory for as long as the program runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            values.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    /// <summary>
    /// Levels by build index or name; a level asked for replaces the scene at the end of the frame.
    /// </summary>
    public static class Application
    {
        public static int loadedLevel;

        public static bool isWebPlayer { get { return false; } }

        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(System.Array.FindIndex(Engine.scenes, scene => scene.name == name));
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    /// <summary>
    /// Silences all audio sources when paused or at volume 0.
    /// </summary>
    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }
}
