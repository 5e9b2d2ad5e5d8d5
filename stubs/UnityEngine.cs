// Stand-in for the Unity engine, not the engine: the objects, scripts and frames that src/ calls,
// plus Engine.Frame, with which an example or a test plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// There is no overloaded ==, so a destroyed object does not compare equal to null, unlike in
    /// Unity.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// Removal is immediate and casts to GameObject, so a component throws; Unity destroys
        /// objects or components at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => SceneManager.objects.Remove((GameObject)obj);

        public static T[] FindObjectsOfType<T>() where T : Object =>
            SceneManager.Active().SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public static GameObject Find(string name) => SceneManager.Active().FirstOrDefault(o => o.name == name);

        /// <summary>Calls the method of that name, private ones too, on each script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A script without the method is passed over silently; Unity's SendMessage by default
            // logs an error when no script receives it.
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;

        /// <summary>Space.Self turns the move by the rotation, in Unity's order: z, then x, then y.</summary>
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self)
            {
                (translation.x, translation.y) = Turn(translation.x, translation.y, localEulerAngles.z);
                (translation.y, translation.z) = Turn(translation.y, translation.z, localEulerAngles.x);
                (translation.z, translation.x) = Turn(translation.z, translation.x, localEulerAngles.y);
            }
            position += translation;
        }

        static (float, float) Turn(float a, float b, float degrees)
        {
            double radians = degrees * Math.PI / 180, cos = Math.Cos(radians), sin = Math.Sin(radians);
            return ((float)(a * cos - b * sin), (float)(a * sin + b * cos));
        }
    }

    public enum Space { World, Self }

    public class ScriptableObject : Object { }

    public class MonoBehaviour : Component
    {
        internal bool started;
        readonly List<(IEnumerator routine, float resumeAt)> coroutines = new List<(IEnumerator, float)>();

        /// <summary>Runs the routine up to its first yield; Engine.Frame resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // A routine that yields null resumes in the same frame's ResumeCoroutines, unlike
            // Unity, which resumes it the next frame.
            if (routine.MoveNext())
                coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal void ResumeCoroutines()
        {
            var due = coroutines.FindAll(c => c.resumeAt <= Time.time);
            coroutines.RemoveAll(due.Contains);
            foreach (var c in due) StartCoroutine(c.routine);
        }

        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>The engine's part, played by an example or a test.</summary>
    public static class Engine
    {
        /// <summary>Plays one frame of the given length in seconds.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            var scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts) script.Call("Update");
            foreach (var script in scripts) script.ResumeCoroutines();
            var camera = Camera.main;
            if (camera == null) return;
            var source = new RenderTexture(Screen.width, Screen.height) { name = "source" };
            var destination = new RenderTexture(Screen.width, Screen.height) { name = "destination" };
            foreach (var script in camera.gameObject.components.OfType<MonoBehaviour>())
                script.Call("OnRenderImage", source, destination);
        }
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// This is a fixed size; in Unity it is the real screen size.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    /// <summary>The caller sets mouseHeld, mousePosition and touches for the next frame.</summary>
    public static class Input
    {
        public static bool mouseHeld;
        public static Vector3 mousePosition;
        public static Touch[] touches = [];
        static bool heldLastFrame, wentDown;

        internal static void NextFrame()
        {
            wentDown = mouseHeld && !heldLastFrame;
            heldLastFrame = mouseHeld;
        }

        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        /// <summary>
        /// Only button 0 is ever down here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && wentDown;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// This only raises quitting and keeps running; Unity's player stops the application.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    /// <summary>In-memory only.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public static float GetFloat(string key, float defaultValue) => values.GetValueOrDefault(key, defaultValue);
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Collider : Component { }

    /// <summary>Names the other object of a collision; physics is not rebuilt.</summary>
    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) => gameObject = other;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) => gameObject = other;
    }
}
