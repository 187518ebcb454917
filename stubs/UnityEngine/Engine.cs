// Plain stand-in for the game engine, not the engine: objects, scripts and the frame loop that a
// host (the tests, the example program) steps one frame at a time, with just what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (var o in Loop.objects)
            {
                var found = o.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Loop.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject => this;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour script) Loop.scripts.Add(script);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components)
                if (c is T found) return found;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Loop.Resume(routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is fixed at 0.02 seconds here, unlike Unity, where it is the measured length
        /// of the last frame.
        /// </summary>
        public static float deltaTime { get; } = 0.02f;
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    /// <summary>The host's side of the engine: one call of Frame plays one frame of the scene.</summary>
    public static class Loop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)>();
        static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Start on new scripts, physics, Update, coroutines, then a scene load asked for.</summary>
        public static void Frame()
        {
            foreach (var script in scripts.ToArray())
            {
                if (script.started) continue;
                script.started = true;
                Call(script, "Start");
            }
            Physics.Step();
            foreach (var script in scripts.ToArray()) Call(script, "Update");
            foreach (var c in waiting.ToArray())
            {
                if (Time.time < c.at) continue;
                waiting.Remove(c);
                Resume(c.routine);
            }
            Input.EndFrame();
            Time.time += Time.deltaTime;
            SceneManager.EndFrame();
        }

        /// <summary>Destroys the scene and forgets time, input and loads, for a new host.</summary>
        public static void Reset()
        {
            Destroy();
            Time.time = 0;
            Input.held.Clear();
            Input.axes.Clear();
            Input.EndFrame();
            SceneManager.scenes.Clear();
            SceneManager.loadedIndex = -1;
        }

        internal static void Destroy()
        {
            // Only OnDisable is called when the scene is cleared; Unity also calls OnDestroy on
            // each script.
            foreach (var script in scripts.ToArray()) Call(script, "OnDisable");
            objects.Clear();
            scripts.Clear();
            waiting.Clear();
            touching.Clear();
        }

        internal static void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            waiting.Add((routine, Time.time + wait));
        }

        internal static void Touch(GameObject a, GameObject b, bool overlap)
        {
            if (!overlap)
            {
                touching.Remove((a, b));
                return;
            }
            if (!touching.Add((a, b))) return;
            Send(a, b);
            Send(b, a);
        }

        static void Send(GameObject to, GameObject other)
        {
            foreach (var c in to.components)
                if (c is MonoBehaviour script) Call(script, "OnCollisionEnter", new Collision(other));
        }

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, args);
        }
    }
}
