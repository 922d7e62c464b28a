// A plain stand-in for the Unity engine, which is not rebuilt here: the components, assets and services that the scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Collider2D : Behaviour
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    // What a script is told of a contact: the other object.
    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        double started;

        public bool isPlaying { get; private set; }

        // Seconds since Play while it plays. Sound runs in real time, on through a pause.
        public float time => isPlaying ? (float)(PlayerLoop.realTime - started) : 0f;

        public void Play()
        {
            isPlaying = true;
            started = PlayerLoop.realTime;
        }

        /// <summary>
        /// Pausing here makes time read 0, while a paused Unity source keeps its playback position
        /// in time.
        /// </summary>
        public void Pause() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        string state;

        /// <summary>
        /// Play, StopPlayback and SetBool only store what they are given and nothing reads it, so
        /// no animation state runs, unlike Unity's Animator.
        /// </summary>
        public void Play(string stateName) => state = stateName;

        public void StopPlayback() => state = null;

        public void SetBool(string parameter, bool value) => parameters[parameter] = value;
    }

    public class TextMesh : Component
    {
        public string text;
        public float characterSize = 1f;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public void SetFloat(string property, float value) => values[property] = value;

        public float GetFloat(string property) => values.TryGetValue(property, out var value) ? value : 0f;
    }

    // An orthographic camera over a screen of 1920 x 1080 pixels.
    public class Camera : Behaviour
    {
        /// <summary>
        /// The screen size is fixed here, while Unity uses the game view's real pixel size.
        /// </summary>
        const float width = 1920f, height = 1080f;

        public Color backgroundColor;
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var offset = position - transform.position;
            float pixelsPerUnit = height / 2 / orthographicSize;
            return new Vector3(width / 2 + offset.x * pixelsPerUnit, height / 2 + offset.y * pixelsPerUnit, offset.z);
        }
    }

    // The host sets the pointer and the buttons.
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>
        /// An axis never set reads 0 here, whereas Unity throws an ArgumentException for an axis
        /// name its input settings do not define.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;

        internal static void Clear()
        {
            axes.Clear();
            mousePosition = default;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    // Kept in a plain file, one "key<TAB>int|float<TAB>value" a line, read by Open and written by Save.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            values.Clear();
            foreach (var fields in File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t')) : Enumerable.Empty<string[]>())
            {
                values[fields[0]] = fields[1] == "int" ? int.Parse(fields[2], CultureInfo.InvariantCulture) : (object)float.Parse(fields[2], CultureInfo.InvariantCulture);
            }
        }

        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int i ? i : 0;

        public static float GetFloat(string key) => values.TryGetValue(key, out var value) && value is float f ? f : 0f;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        float current;

        // Held between 0 and 1.
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0f, 1f);
        }
    }
}
