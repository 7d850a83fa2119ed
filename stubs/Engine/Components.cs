// Stand-in for the game engine's non-UI components and art assets (not the real engine): Sprite, Texture2D,
// AudioClip, animator controllers, Animator, AudioSource, AudioMixer(Group), SpriteRenderer, Collider2D/BoxCollider2D,
// Rigidbody2D, Camera, CanvasGroup. Nothing is drawn or played: each keeps what it was told.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture : Object
    {
        [SerializeField] internal int _width = 1, _height = 1;
        public int width => _width;
        public int height => _height;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { _width = width; _height = height; }
        internal Texture2D() { }

        /// <summary>Reads the size from a PNG header; no pixels are decoded. A JPEG is taken as 8x8.</summary>
        public bool LoadImage(byte[] data)
        {
            if (!TryPngSize(data, out var w, out var h)) { _width = 8; _height = 8; return data?.Length > 2 && data[0] == 0xFF && data[1] == 0xD8; }
            _width = w; _height = h;
            return true;
        }

        internal static bool TryPngSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null || d.Length < 24 || d[0] != 0x89 || d[1] != 'P' || d[2] != 'N' || d[3] != 'G') return false;
            w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
            h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
            return true;
        }

        /// <summary>
        /// The body is empty, so the texture keeps its format; Unity's Compress converts the
        /// texture to a compressed GPU format.
        /// </summary>
        public void Compress(bool highQuality) { }

        /// <summary>A blank (transparent) PNG of this texture's size.</summary>
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = 0; y < height; y++) { raw.WriteByte(0); raw.Write(new byte[width * 4]); }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
            var ihdr = new byte[13];
            Be(ihdr, 0, width); Be(ihdr, 4, height); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Be(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var len = new byte[4]; Be(len, 0, data.Length); s.Write(len);
            var td = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) td[i] = (byte)type[i];
            Array.Copy(data, 0, td, 4, data.Length);
            s.Write(td);
            uint c = 0xFFFFFFFF;
            foreach (var bt in td) { c ^= bt; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
            var crc = new byte[4]; Be(crc, 0, (int)~c); s.Write(crc);
        }
    }

    public sealed class Sprite : Object
    {
        [SerializeField] internal Rect _rect = new Rect(0, 0, 1, 1);
        [SerializeField] internal float _pixelsPerUnit = 100;
        [SerializeField] internal Texture2D _texture;
        internal Sprite() { }
        public Rect rect => _rect;
        public Texture2D texture => _texture;
        public Bounds bounds => new Bounds(new Vector3(0, 0), new Vector3(_rect.width / _pixelsPerUnit, _rect.height / _pixelsPerUnit, 0.2f));

        /// <summary>
        /// The pivot argument is ignored, so bounds stay centered on the origin; in Unity the pivot
        /// shifts the sprite's bounds center.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { _texture = texture, _rect = rect, _pixelsPerUnit = pixelsPerUnit, name = texture?.name ?? "" };
    }

    public sealed class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
    public class AnimatorOverrideController : RuntimeAnimatorController { }

    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> hashNames = new Dictionary<int, string>();
        [SerializeField] internal RuntimeAnimatorController _runtimeAnimatorController;
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] readonly List<string> triggers = new List<string>();

        public RuntimeAnimatorController runtimeAnimatorController { get => _runtimeAnimatorController; set => _runtimeAnimatorController = value; }

        /// <summary>
        /// The 17/31 rolling hash gives other ids than Unity's StringToHash, so stored or
        /// hard-coded hash values from the real engine won't match here.
        /// </summary>
        public static int StringToHash(string name)
        {
            int h = 17;
            foreach (var ch in name) h = unchecked(h * 31 + ch);
            lock (hashNames) hashNames[h] = name;
            return h;
        }

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetTrigger(int id) { string n; lock (hashNames) if (!hashNames.TryGetValue(id, out n)) n = id.ToString(); triggers.Add(n); }
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        /// <summary>For tests: the last trigger set (by name), or null.</summary>
        public string LastTrigger => triggers.Count == 0 ? null : triggers[triggers.Count - 1];
        /// <summary>For tests: every trigger set, in order.</summary>
        public IReadOnlyList<string> Triggers => triggers;
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] internal AudioClip _clip;
        public AudioClip clip { get => _clip; set => _clip = value; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1;
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called; in Unity it turns false by itself when a
        /// non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Renderer : Component
    {
        [SerializeField] internal int _sortingOrder;
        public int sortingOrder { get => _sortingOrder; set => _sortingOrder = value; }
        public bool enabled { get; set; } = true;
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] internal Sprite _sprite;
        [SerializeField] internal Color _color = Color.white;
        [SerializeField] internal bool _flipX;
        [SerializeField] internal Vector2 _size = new Vector2(1, 1);
        public Sprite sprite { get => _sprite; set => _sprite = value; }
        public Color color { get => _color; set => _color = value; }
        public bool flipX { get => _flipX; set => _flipX = value; }
        public Vector2 size { get => _size; set => _size = value; }
    }

    public class Collider2D : Behaviour
    {
        [SerializeField] internal Vector2 _offset;
        public Vector2 offset { get => _offset; set => _offset = value; }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField] internal Vector2 _size = new Vector2(1, 1);
        public Vector2 size { get => _size; set => _size = value; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        /// <summary>Only accumulates the impulse; there is no physics.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = velocity + force;
    }

    public sealed class Camera : Behaviour
    {
        static Camera lazyMain;
        [SerializeField] internal float _orthographicSize = 5;
        public float orthographicSize { get => _orthographicSize; set => _orthographicSize = value; }

        /// <summary>The first active scene camera; else one made on first use (kept outside the scene).</summary>
        public static Camera main
        {
            get
            {
                // Unity returns null when no enabled camera tagged "MainCamera" exists, and it
                // goes by that tag, while this stub takes the first active camera found whatever
                // its tag and otherwise makes a hidden one.
                var found = EngineHost.FindSceneComponent<Camera>();
                if (found != null) return found;
                if (lazyMain == null) lazyMain = new GameObject("Main Camera", false).AddComponent<Camera>();
                return lazyMain;
            }
        }
        internal static void ResetMain() => lazyMain = null;

        /// <summary>Orthographic camera at its own position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float aspect = (float)Screen.width / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * _orthographicSize * aspect,
                               c.y + (p.y / Screen.height * 2 - 1) * _orthographicSize, p.z);
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] internal float _alpha = 1;
        public float alpha { get => _alpha; set => _alpha = Mathf.Clamp01(value); }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        [NonSerialized] internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>
        /// Any name is stored and true comes back; Unity's SetFloat returns false for a parameter
        /// that the mixer doesn't expose.
        /// </summary>
        public bool SetFloat(string name, float value) { floats[name] = value; return true; }
        /// <summary>
        /// Only names set earlier through SetFloat are found; Unity's GetFloat gives the current
        /// value of any exposed parameter even if it was never set.
        /// </summary>
        public bool GetFloat(string name, out float value) => floats.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object
    {
        [SerializeField] internal AudioMixer _audioMixer;
        /// <summary>A placeholder group given only by name shares one placeholder mixer named "AudioMixer".</summary>
        public AudioMixer audioMixer => _audioMixer ?? (_audioMixer = (AudioMixer)Resources.Placeholder(typeof(AudioMixer), "AudioMixer"));
    }
}
