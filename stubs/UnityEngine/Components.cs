// Engine stand-in (not Unity): built-in components and assets that keep state only. Nothing is
// drawn, simulated or heard; an AudioSource counts as playing for its clip's length.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { public int width = 1, height = 1; public FilterMode filterMode; }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal Texture2D() { }
        /// <summary>
        /// Pixels are not stored in this stub, unlike Unity, where SetPixel writes to the texture's
        /// pixel data.
        /// </summary>
        public void SetPixel(int x, int y, Color c) { }
        public void Apply() { }
    }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public class Sprite : Object
    {
        public Texture2D texture = new Texture2D(1, 1);
        public Rect rect { get { return new Rect(0, 0, texture.width, texture.height); } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }
    public class Font : Object { }
    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, while Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; colors = new Dictionary<string, Color>(source.colors); textures = new Dictionary<string, Texture>(source.textures); }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.white; }
        /// <summary>
        /// True here only for colours or textures already set on this material, while in Unity it
        /// depends on the properties the shader declares.
        /// </summary>
        public bool HasProperty(string name) { return colors.ContainsKey(name) || textures.ContainsKey(name); }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }
        /// <summary>
        /// The value is dropped in this stub, unlike Unity, which keeps it on the material.
        /// </summary>
        public void SetFloat(string name, float value) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] mats = new Material[0];
        public Material sharedMaterial { get { return mats.FirstOrDefault(); } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public int sortingOrder;
        public string sortingLayerName = "Default";
        bool own;
        // Reading material(s) gives this renderer its own copies, as Unity does.
        public Material material { get { return materials.FirstOrDefault(); } set { sharedMaterial = value; own = true; } }
        public Material[] materials
        {
            get { if (!own && mats.Length > 0) { mats = mats.Select(m => m == null ? null : new Material(m)).ToArray(); own = true; } return mats.ToArray(); }
            set { mats = value.ToArray(); own = true; }
        }
        public Material[] sharedMaterials { get { return mats.ToArray(); } set { mats = value.ToArray(); } }
        /// <summary>
        /// Here this is just the enabled flag, while Unity reports whether any camera renders the
        /// object.
        /// </summary>
        public bool isVisible { get { return enabled; } }
    }
    public class MeshRenderer : Renderer { }
    public enum SpriteDrawMode { Simple, Sliced, Tiled }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public Vector2 size = Vector2.one;
        public SpriteDrawMode drawMode;
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    [Flags] public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum ForceMode2D { Force, Impulse }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, gravityScale = 1, mass = 1, drag, angularDrag = 0.05f;
        public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;
        public bool simulated = true, freezeRotation;
        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public float rotation { get { return transform.eulerAngles.z; } set { transform.eulerAngles = new Vector3(0, 0, value); } }
        // A force changes velocity by mass: an impulse at once, a force over one physics step.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) { if (bodyType == RigidbodyType2D.Dynamic) velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime); }
        public void MovePosition(Vector2 p) { transform.position = p; }
        public void Sleep() { }
        public void WakeUp() { }
    }
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag;
        public bool isKinematic, useGravity = true, freezeRotation;
        public RigidbodyConstraints constraints;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { if (!isKinematic) velocity += force / mass * (mode == ForceMode.Impulse ? 1 : Time.fixedDeltaTime); }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger, usedByEffector;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; public float edgeRadius; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class Collider : Component { public bool enabled = true, isTrigger; public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } } }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one, center; }
    public class CharacterController : Collider { }

    public struct ContactPoint2D { public Vector2 point, normal; }
    // What the host hands to OnCollision*2D: the other object, as Unity's physics reports it.
    public class Collision2D
    {
        public Collision2D(Collider2D other, Collider2D self = null) { collider = other; otherCollider = self; }
        public Collider2D collider { get; private set; }
        public Collider2D otherCollider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody2D rigidbody { get { return collider.attachedRigidbody; } }
        public Vector2 relativeVelocity;
        public ContactPoint2D[] contacts = { new ContactPoint2D() };
    }

    public class AnimatorControllerParameter { public string name; public AnimatorControllerParameterType type; }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public class RuntimeAnimatorController : Object { }
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public float speed = 1;
        public RuntimeAnimatorController runtimeAnimatorController;
        public string playing;
        public AnimatorControllerParameter[] parameters { get { return values.Select(p => new AnimatorControllerParameter { name = p.Key, type = p.Value is bool ? AnimatorControllerParameterType.Bool : p.Value is int ? AnimatorControllerParameterType.Int : AnimatorControllerParameterType.Float }).ToArray(); } }
        public void SetBool(string name, bool value) { values[name] = value; }
        public bool GetBool(string name) { object v; return values.TryGetValue(name, out v) && v is bool && (bool)v; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) && v is float ? (float)v : 0; }
        public void SetInteger(string name, int value) { values[name] = value; }
        public int GetInteger(string name) { object v; return values.TryGetValue(name, out v) && v is int ? (int)v : 0; }
        public void SetTrigger(string name) { values[name] = true; }
        public void ResetTrigger(string name) { values.Remove(name); }
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) { playing = stateName; }
        public void Rebind() { }
    }

    public class AudioClip : Object
    {
        public int samples, channels = 1, frequency = 44100;
        float[] data;
        public float length { get { return frequency == 0 ? 0 : (float)samples / frequency; } }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] target, int offsetSamples)
        {
            if (data == null) return false;
            for (int i = 0; i < target.Length; i++) target[i] = data[(offsetSamples * channels + i) % data.Length];
            return true;
        }
        public bool SetData(float[] source, int offsetSamples)
        {
            if (data == null) data = new float[samples * channels];
            for (int i = 0; i < source.Length && offsetSamples * channels + i < data.Length; i++) data[offsetSamples * channels + i] = source[i];
            return true;
        }
    }
    public class AudioSource : Behaviour
    {
        static readonly List<AudioSource> sources = new List<AudioSource>();
        public AudioClip clip;
        public float volume = 1, pitch = 1, panStereo, spatialBlend;
        public bool mute, loop, playOnAwake = true;
        public float time;
        float oneShot;
        bool playing, paused;
        public int timeSamples { get { return clip == null ? 0 : (int)(time * clip.frequency); } set { time = clip == null ? 0 : (float)value / clip.frequency; } }
        public bool isPlaying { get { return playing && !paused || oneShot > 0; } }
        public void Play() { time = 0; playing = true; paused = false; Track(); }
        /// <summary>
        /// The delay is ignored in this stub and the clip starts at once; Unity starts it after the
        /// given number of seconds.
        /// </summary>
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { playing = paused = false; time = 0; oneShot = 0; }
        public void Pause() { if (playing) paused = true; }
        public void UnPause() { paused = false; }
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { if (c != null) { oneShot = Math.Max(oneShot, c.length); Track(); } }
        /// <summary>
        /// Nothing is played or tracked in this stub, unlike Unity, which makes a temporary source
        /// that plays the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
        void Track() { if (!sources.Contains(this)) sources.Add(this); }
        internal static void Advance()
        {
            foreach (var s in sources.ToList())
            {
                if (!s) { sources.Remove(s); continue; }
                if (s.oneShot > 0) s.oneShot = Math.Max(0, s.oneShot - Time.unscaledDeltaTime);
                if (!s.playing || s.paused) continue;
                s.time += Time.unscaledDeltaTime * Math.Abs(s.pitch);
                float length = s.clip == null ? 0 : s.clip.length;
                if (s.time >= length) { if (s.loop && length > 0) s.time %= length; else { s.playing = false; s.time = 0; } }
            }
        }
    }
    public class AudioListener : Behaviour { public static float volume = 1; public static bool pause; }
    public class AudioLowPassFilter : Behaviour { public float cutoffFrequency = 5000, lowpassResonanceQ = 1; }
    public class AudioHighPassFilter : Behaviour { public float cutoffFrequency = 5000, highpassResonanceQ = 1; }
    public class AudioChorusFilter : Behaviour { public float dryMix = 0.5f, wetMix1 = 0.5f, wetMix2 = 0.5f, wetMix3 = 0.5f, delay = 40, rate = 0.8f, depth = 0.03f; }
    public class AudioReverbFilter : Behaviour { public float dryLevel, room = -1000; }
    public class AudioEchoFilter : Behaviour { public float delay = 500, decayRatio = 0.5f, dryMix = 1, wetMix = 1; }
    public class AudioDistortionFilter : Behaviour { public float distortionLevel = 0.5f; }

    public class ParticleSystem : Component
    {
        bool playing = true;
        public Color startColor = Color.white;
        public float emissionRate = 10, startSpeed = 5, startSize = 1, startLifetime = 5;
        public bool loop = true;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        /// <summary>
        /// Pausing here counts as stopped, so isStopped turns true, while in Unity a paused system
        /// is neither playing nor stopped.
        /// </summary>
        public void Pause() { playing = false; }
        public void Clear() { }
        public void Emit(int count) { }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5, fieldOfView = 60, depth, nearClipPlane = 0.3f, farClipPlane = 1000;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
        public int cullingMask = -1;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Rect rect = new Rect(0, 0, 1, 1);
        public static Camera main { get { var go = GameObject.FindGameObjectWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; } }
        public static Camera current { get { return main; } }
        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            // Always maps as an orthographic camera looking along +z, even when orthographic is
            // false, while Unity uses a perspective projection then.
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
        public Vector3 WorldToViewportPoint(Vector3 p) { return ScreenToViewportPoint(WorldToScreenPoint(p)); }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
    }
    public class Light : Behaviour { public Color color = Color.white; public float intensity = 1; }
}

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public int value;
        public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
        public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
        public static implicit operator int(LayerMask mask) { return mask.value; }
    }
}
