// Stand-in for the Unity engine's services and built-in components (not Unity): Time, Debug,
// Gizmos, Screen, Input, PlayerPrefs (kept in a plain file), Application and SceneManager, Physics
// (rays and boxes), colliders, Rigidbody, Camera, Material, audio, Animation and the legacy GUI
// elements. What a player would see or hear is printed: sounds, ads and addresses to standard
// error, gizmo lines to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame step, 1/60 s, times timeScale.</summary>
        public static float deltaTime;
        /// <summary>Scaled seconds since the start.</summary>
        public static float time;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Console.WriteLine("line " + from + " -> " + to);
        }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public enum KeyCode
    {
        Escape,
        Z
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>A key or a touch that the host put on the next frame.</summary>
    public static class Input
    {
        internal static KeyCode? key;
        internal static Touch? touch;

        public static bool GetKeyDown(KeyCode k)
        {
            return key == k;
        }

        public static int touchCount { get { return touch == null ? 0 : 1; } }

        public static Touch GetTouch(int index)
        {
            return touch.Value;
        }
    }

    /// <summary>Kept in a plain file (path), written on every change, so they survive a restart.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "sniper-game", "playerprefs.txt");
        static Dictionary<string, int> values;
        static string loadedPath;

        static Dictionary<string, int> Values
        {
            get
            {
                if (loadedPath != path)
                {
                    loadedPath = path;
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            int eq = line.LastIndexOf('=');
                            values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
        }
    }

    public class AsyncOperation : YieldInstruction
    {
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.LoadScene(index);
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            LoadLevel(index);
            return new AsyncOperation();
        }

        /// <summary>Ends the host's run.</summary>
        public static void Quit()
        {
            Console.Error.WriteLine("application quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Console.Error.WriteLine("open url: " + url);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class Collision
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>
        /// The nearest enabled box on an active object that the ray meets; a box that holds the
        /// origin is not met.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            bool found = false;
            foreach (GameObject g in Engine.Active())
            {
                foreach (BoxCollider box in g.components.OfType<BoxCollider>().Where(b => b.enabled))
                {
                    float t = box.Enter(origin, d);
                    if (t >= 0f && t <= maxDistance && (!found || t < hitInfo.distance))
                    {
                        found = true;
                        hitInfo = new RaycastHit { collider = box, point = origin + d * t, distance = t };
                    }
                }
            }
            return found;
        }
    }

    public class Collider : Behaviour
    {
    }

    /// <summary>An axis-aligned box around the object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        Vector3 min { get { return transform.position + center - size / 2f; } }
        Vector3 max { get { return transform.position + center + size / 2f; } }

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = min, b = max, c = other.min, d = other.max;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }

        /// <summary>How far along the unit direction the ray enters the box; -1 if it does not.</summary>
        internal float Enter(Vector3 origin, Vector3 d)
        {
            float[] o = { origin.x, origin.y, origin.z };
            float[] dir = { d.x, d.y, d.z };
            float[] lo = { min.x, min.y, min.z };
            float[] hi = { max.x, max.y, max.z };
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / dir[i];
                float t2 = (hi[i] - o[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near > far || near < 0f ? -1f : near;
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotation = 112
    }

    /// <summary>Marks the object whose box gets collisions; nothing falls or is pushed.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    public class Camera : Behaviour
    {
    }

    public class Material : Object
    {
        Color value = Color.white;

        /// <summary>A change of colour is what a player would see, so it is printed.</summary>
        public Color color
        {
            get { return value; }
            set
            {
                if (!value.Equals(this.value))
                {
                    Console.Error.WriteLine("material " + name + ": " + value);
                }
                this.value = value;
            }
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void PlayOneShot(AudioClip clip)
        {
            Console.Error.WriteLine("sound: " + clip.name);
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public enum PlayMode
    {
        StopSameLayer,
        StopAll
    }

    public class AnimationState
    {
        public float length;
    }

    /// <summary>Clips are names with lengths; playing one only records it as the current clip.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string current;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                return states.TryGetValue(name, out state) ? state : null;
            }
        }

        public void AddClip(string name, float length)
        {
            states[name] = new AnimationState { length = length };
        }

        public bool Play(string name)
        {
            current = name;
            return true;
        }

        public void CrossFade(string name, float fadeLength, PlayMode mode)
        {
            current = name;
        }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public Vector2 pixelOffset;
        public int fontSize;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }
    }
}
