// Stand-in for Unity's built-in components and assets (Camera, colliders, audio, particles, Animation, Texture2D) and inspector attributes.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        public static Camera main
        {
            get
            {
                // Takes the first enabled camera on an active object, in hierarchy order, and
                // ignores tags, unlike Unity, which returns the first enabled camera tagged
                // MainCamera.
                foreach (GameObject go in Engine.AllObjects(false))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.activeInHierarchy) return c;
                }
                return null;
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    /// <summary>A blank (transparent) texture.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>Unity's 4x4 white texture (its pixels are not kept, as with every texture here).</summary>
        public static readonly Texture2D whiteTexture = new Texture2D(4, 4);

        /// <summary>The blank pixels as a PNG file (8-bit RGBA, one zlib stream).</summary>
        public byte[] EncodeToPNG()
        {
            var raw = new System.IO.MemoryStream();
            using (var z = new System.IO.Compression.ZLibStream(raw, System.IO.Compression.CompressionLevel.Fastest, true))
            {
                byte[] row = new byte[1 + width * 4];
                for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
            }
            var png = new System.IO.MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header, width);
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(header, 4, 4), height);
            header[8] = 8; header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(System.IO.Stream s, string type, byte[] data)
        {
            byte[] b = new byte[4];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(b, data.Length);
            s.Write(b, 0, 4);
            byte[] body = new byte[4 + data.Length];
            System.Text.Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
            data.CopyTo(body, 4);
            s.Write(body, 0, body.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte x in body)
            {
                crc ^= x;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(b, ~crc);
            s.Write(b, 0, 4);
        }
    }

    /// <summary>A blank clip.</summary>
    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;
        public float volume = 1f, minDistance = 1f, maxDistance = 500f;
        public AudioRolloffMode rolloffMode;

        /// <summary>
        /// The delay and the clip are only printed; nothing is played or scheduled, unlike Unity,
        /// which starts the clip after that many seconds.
        /// </summary>
        public void PlayDelayed(float delay) { Player.Print("[sound] 3d " + (clip ? clip.name : "none")); }
        public void Stop() { }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Only prints the object's name and emits no particles, unlike Unity's Play, which starts
        /// the system.
        /// </summary>
        public void Play() { Player.Print("[particles] " + name); }
    }

    /// <summary>A legacy animation whose clip lasts one second.</summary>
    public class Animation : Behaviour
    {
        float mEnd = -1f;
        public bool isPlaying { get { return Time.time < mEnd; } }
        public bool Play() { mEnd = Time.time + 1f; Player.Print("[animation] " + name); return true; }
        public void Stop() { mEnd = -1f; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
