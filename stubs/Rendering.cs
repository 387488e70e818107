// Stand-ins for Unity's rendering, animation and audio parts (assets, renderers, Animator,
// AudioSource, Camera, Skybox, Graphics, Gizmos): plain holders of the values the scripts set, with
// no drawing, animation or sound. They are not Unity: written from the callers in src/.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, A = 97, D = 100, E = 101, H = 104, I = 105, R = 114, S = 115, W = 119 }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Texture : Object { }
    public class RenderTexture : Texture { }

    public class Shader : Object
    {
        public bool isSupported { get { return true; } }
    }

    public class Material : Object
    {
        public Material(Shader shader) { }
        public void SetFloat(string name, float value) { }
    }

    /// <summary>Copies one image to another through a material; nothing is drawn here.</summary>
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>Keeps the points of a line; nothing is drawn.</summary>
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
    }

    /// <summary>Keeps the animation parameters the scripts set; no clip is played.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public AnimatorUpdateMode updateMode;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string playing { get; private set; }

        public static int StringToHash(string name) { return name.GetHashCode(); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void Play(string stateName, int layer, float normalizedTime) { playing = stateName; }
    }

    /// <summary>Remembers what it was told to play; no sound is made.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }

        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
    }

    /// <summary>An orthographic camera over the fixed screen of the stand-in.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }
        Vector2 HalfSize { get { return new Vector2(orthographicSize * aspect, orthographicSize); } }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            Vector2 h = HalfSize;
            return new Vector3((p.x - c.x + h.x) / (2f * h.x), (p.y - c.y + h.y) / (2f * h.y), p.z - c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            Vector2 h = HalfSize;
            return new Vector3(c.x - h.x + v.x * 2f * h.x, c.y - h.y + v.y * 2f * h.y, c.z + v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
    }

    public class Skybox : Behaviour
    {
        public Material material;
    }
}
