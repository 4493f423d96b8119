// Stand-in for the game engine's built-in components and assets (camera, sprites, animator, particles,
// sound, 2D physics, textures): plain stand-ins with no renderer and no sound card; they keep the
// state the game sets so it can be read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine {
    public class Camera : Behaviour {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        public float aspect { get { return Screen.width / (float)Screen.height; } }

        public static Camera main {
            get {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position) {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / (2f * orthographicSize * aspect) + 0.5f,
                               (position.y - c.y) / (2f * orthographicSize) + 0.5f,
                               position.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                               c.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize,
                               c.z + position.z);
        }
    }

    public class Renderer : Component {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    /// <summary>A blank placeholder sprite: a name and a size; the art is missing.</summary>
    public class Sprite : Object {
        public Rect rect;

        public Sprite(string name) : this(name, 100f, 100f) { }

        public Sprite(string name, float width, float height) {
            this.name = name;
            rect = new Rect(0f, 0f, width, height);
        }
    }

    public class Material : Object {
        public Material(string name) { this.name = name; }
    }

    public class Texture2D : Object {
        public readonly int width, height;
        readonly byte[] pixels;

        public Texture2D(int width, int height) {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        /// <summary>Nothing is rendered here, so the screen read back is blank (black, opaque).</summary>
        public void ReadPixels(Rect source, int destX, int destY) {
            for (int y = 0; y < (int)source.height && y + destY < height; y++) {
                for (int x = 0; x < (int)source.width && x + destX < width; x++) {
                    int i = ((y + destY) * width + x + destX) * 4;
                    pixels[i] = pixels[i + 1] = pixels[i + 2] = 0;
                    pixels[i + 3] = 255;
                }
            }
        }

        public void Apply() { }

        /// <summary>A real PNG file of the texture's pixels (8-bit RGBA).</summary>
        public byte[] EncodeToPNG() {
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            MemoryStream header = new MemoryStream();
            WriteInt(header, width);
            WriteInt(header, height);
            header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
            WriteChunk(png, "IHDR", header.ToArray());
            MemoryStream data = new MemoryStream();
            using (ZLibStream z = new ZLibStream(data, CompressionLevel.Fastest, true)) {
                for (int y = height - 1; y >= 0; y--) {
                    z.WriteByte(0);
                    z.Write(pixels, y * width * 4, width * 4);
                }
            }
            WriteChunk(png, "IDAT", data.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteInt(Stream s, int v) {
            s.WriteByte((byte)(v >> 24));
            s.WriteByte((byte)(v >> 16));
            s.WriteByte((byte)(v >> 8));
            s.WriteByte((byte)v);
        }

        static void WriteChunk(Stream s, string type, byte[] body) {
            byte[] typeBytes = System.Text.Encoding.ASCII.GetBytes(type);
            WriteInt(s, body.Length);
            s.Write(typeBytes, 0, 4);
            s.Write(body, 0, body.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in typeBytes) crc = Crc(crc, b);
            foreach (byte b in body) crc = Crc(crc, b);
            WriteInt(s, (int)(crc ^ 0xFFFFFFFF));
        }

        static uint Crc(uint crc, byte b) {
            crc ^= b;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            return crc;
        }
    }

    /// <summary>No animation runs; the triggers that are set stay readable until reset.</summary>
    public class Animator : Behaviour {
        public float speed = 1f;
        List<string> triggers = new List<string>();

        public void SetTrigger(string name) { if (!triggers.Contains(name)) triggers.Add(name); }

        public void ResetTrigger(string name) { triggers.Remove(name); }

        public bool IsTriggerSet(string name) { return triggers.Contains(name); }
    }

    public class ParticleSystem : Component {
        public Color startColor = Color.white;
        public float emissionRate;
    }

    /// <summary>No sound card: playing is a state that can be read back.</summary>
    public class AudioSource : Behaviour {
        public float pitch = 1f;
        public float volume = 1f;
        public bool loop;
        public int playCount;
        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play() {
            playing = true;
            playCount++;
        }

        public void Stop() { playing = false; }
    }

    public static class AudioListener {
        public static float volume = 1f;
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float angularVelocity;
        public float drag;
        public float mass = 1f;

        /// <summary>A force over one physics step (the engine's fixed step).</summary>
        public void AddForce(Vector2 force) { velocity += force * (Time.fixedDeltaTime / mass); }

        public void AddTorque(float torque) { angularVelocity += torque * (Time.fixedDeltaTime / mass); }
    }

    public class Collider2D : Behaviour {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody {
            get {
                for (Transform t = transform; t != null; t = t.parent) {
                    Rigidbody2D rb = t.gameObject.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        internal virtual Rect WorldBounds() {
            Vector3 p = transform.position;
            return new Rect(p.x, p.y, 0f, 0f);
        }

        internal bool Overlaps(Collider2D other) {
            Rect a = WorldBounds(), b = other.WorldBounds();
            return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height;
        }
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = Vector2.one;
        public Vector2 offset;

        internal override Rect WorldBounds() {
            Vector3 s = transform.lossyScale;
            float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
            Vector3 c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0f);
            return new Rect(c.x - w / 2f, c.y - h / 2f, w, h);
        }
    }

    public class Collision2D {
        public readonly Collider2D collider;

        public Collision2D(Collider2D other) { collider = other; }

        public GameObject gameObject { get { return collider.gameObject; } }
    }
}

namespace UnityEngine.Audio {
    public class AudioMixer : Object {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}
