// Plain stand-in for the game engine, not the engine: input that the host holds for the coming
// frames, scene loading, the UI text, the event system and a silent audio source.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, S, W, Space, UpArrow, DownArrow }

    /// <summary>The host fills held and axes with what is held for the coming frames.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldLastFrame.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        internal static void EndFrame()
        {
            heldLastFrame.Clear();
            heldLastFrame.UnionWith(held);
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component
    {
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The host registers the scene built for each build index; loadedIndex is the last
    /// index loaded, -1 before any.</summary>
    public static class SceneManager
    {
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static int loadedIndex = -1;
        static int? pending;

        public static void LoadScene(int buildIndex) => pending = buildIndex;

        internal static void EndFrame()
        {
            if (pending is not int index) return;
            pending = null;
            loadedIndex = index;
            Loop.Destroy();
            if (scenes.TryGetValue(index, out var build)) build();
        }
    }
}
