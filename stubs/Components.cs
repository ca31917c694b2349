// Stand-in for the Unity engine: cameras, animators, audio, renderers, colliders, saved prefs and the
// host's input. Nothing is drawn, animated or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera[] allCameras
        {
            get { return World.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c && c.enabled).ToArray(); }
        }

        public static Camera main { get { return allCameras.FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }

        // An orthographic camera of one world unit per screen pixel, centred on its position.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(position.x - Screen.width * 0.5f + c.x, position.y - Screen.height * 0.5f + c.y, position.z + c.z);
        }
    }

    public struct AnimatorStateInfo
    {
        public string name;
        public float normalizedTime;
        public bool IsName(string name) { return this.name == name; }
    }

    // Keeps the state last played on each layer; clips don't run and fire no events.
    public class Animator : Behaviour
    {
        Dictionary<int, AnimatorStateInfo> layers = new Dictionary<int, AnimatorStateInfo>();

        public void Play(string stateName, int layer = -1, float normalizedTime = 0)
        {
            layers[Math.Max(layer, 0)] = new AnimatorStateInfo { name = stateName, normalizedTime = normalizedTime };
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return layers.GetValueOrDefault(layerIndex);
        }

        internal override Object copy()
        {
            Animator a = (Animator)base.copy();
            a.layers = new Dictionary<int, AnimatorStateInfo>(layers);
            return a;
        }
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, panStereo;
        public bool loop;
        bool playing, paused;
        double started;

        public bool isPlaying { get { return playing && !paused && clip && (loop || World.time - started < clip.length); } }
        public void Play() { playing = true; paused = false; started = World.time; }
        public void Stop() { playing = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
    }

    public static class Resources
    {
        // Resources/<path>.wav beside the built program; its length comes from the WAV header.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
            if (!File.Exists(file)) return null;
            byte[] wav = File.ReadAllBytes(file);
            // Handles WAV files only, reading the canonical header: bytes 40 hold the data size
            // and bytes 28 the byte rate, so 176400 bytes at 176400 a second give 1 s. Other types
            // come back null, unlike Unity, which loads any asset type.
            return new AudioClip(Path.GetFileName(path), BitConverter.ToInt32(wav, 40) / (float)BitConverter.ToInt32(wav, 28)) as T;
        }
    }

    public class Sprite : Object { }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class SpriteRenderer : Behaviour { }

    public class BoxCollider : Behaviour { }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size, offset;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only enabled BoxCollider2Ds count, with no rotation or scale, and the first match in
        /// creation order wins; Unity uses its physics engine.
        /// </summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (GameObject g in World.objects.Where(g => g.activeInHierarchy))
            {
                BoxCollider2D b = g.GetComponent<BoxCollider2D>();
                if (!b || !b.enabled) continue;
                Vector2 c = (Vector2)b.transform.position + b.offset;
                if (Math.Abs(point.x - c.x) <= b.size.x * 0.5f && Math.Abs(point.y - c.y) <= b.size.y * 0.5f) return b;
            }
            return null;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class RectTransform : Component
    {
        public Rect rect;
    }

    // Kept in a plain text file, one key=value a line, so progress survives a restart.
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        internal static Dictionary<string, string> values;

        static Dictionary<string, string> all()
        {
            if (values == null)
            {
                values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            }
            return values;
        }

        public static bool HasKey(string key) { return all().ContainsKey(key); }
        public static int GetInt(string key) { return int.Parse(all().GetValueOrDefault(key, "0")); }
        public static string GetString(string key) { return all().GetValueOrDefault(key, ""); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void SetString(string key, string value)
        {
            all()[key] = value;
            // Every change is written to the file at once, whereas Unity writes on Save or quit.
            write();
        }

        public static void DeleteKey(string key)
        {
            all().Remove(key);
            write();
        }

        static void write() { File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Application
    {
        public static bool isMobilePlatform;    // set by the host
        public static bool quitting;            // read by the host

        /// <summary>
        /// This only sets the flag and the frame goes on, unlike a Unity player, which quits.
        /// </summary>
        public static void Quit() { quitting = true; }
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static Texture2D texture;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Cursor.texture = texture; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
