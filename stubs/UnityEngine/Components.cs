// Stand-in for the Unity engine (UnityEngine): renderers, effects, sound, colliders, camera and
// ray casts. Nothing is drawn or played; each keeps its state so a host can see it.
using System;
using System.IO;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        public int sortingOrder { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class ParticleSystemRenderer : Renderer { }

    public class ParticleRenderer : Renderer { }

    public class EllipsoidParticleEmitter : Component
    {
        public bool emit { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// A non-looping sound reports playing for one simulated second whatever its clip; Unity
        /// uses the clip's real length.
        /// </summary>
        internal const float ClipLength = 1f;
        bool playing;
        double startedAt;

        /// <summary>Set by the scene for a looping sound; any other plays for a short clip's length.</summary>
        public bool loop { get; set; }

        public bool isPlaying { get { return playing && (loop || World.time < startedAt + ClipLength); } }

        public void Play() { playing = true; startedAt = World.time; }

        public void Stop() { playing = false; }
    }

    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(scale, center), Vector3.Scale(scale, size));
            }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The camera is always orthographic with half-height 5 and ignores its rotation; in Unity
        /// projection, size and rotation all shape these conversions.
        /// </summary>
        const float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * HalfWidth,
                               c.y + (position.y / Screen.height * 2 - 1) * orthographicSize,
                               c.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
        }

        internal Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 c = transform.position;
            return new Vector3(((world.x - c.x) / HalfWidth + 1) / 2 * Screen.width,
                               ((world.y - c.y) / orthographicSize + 1) / 2 * Screen.height,
                               world.z - c.z);
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Only enabled BoxColliders are hit, and the ray always runs along +z from its origin
        /// whatever its direction; Unity tests all colliders along the ray's own direction.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject go in World.objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is BoxCollider box) || !box.enabled) continue;
                    Bounds b = box.bounds;
                    if (ray.origin.x < b.min.x || ray.origin.x > b.max.x || ray.origin.y < b.min.y || ray.origin.y > b.max.y) continue;
                    if (b.max.z < ray.origin.z) continue;
                    float distance = Math.Max(0, b.min.z - ray.origin.z);
                    if (distance < nearest)
                    {
                        nearest = distance;
                        hitInfo.transform = go.transform;
                    }
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class Sprite : Object { }

    public enum TextureFormat { RGB24 = 3 }

    public class Texture2D : Object
    {
        internal byte[] pixels;

        public int width { get; private set; }

        public int height { get; private set; }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream png = new MemoryStream())
            {
                new StbImageWriteSharp.ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, png);
                return png.ToArray();
            }
        }

        internal void LoadImage(byte[] data)
        {
            StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlue);
            width = image.Width;
            height = image.Height;
            pixels = image.Data;
        }
    }

    public class WWW
    {
        readonly byte[] data;

        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
            if (File.Exists(path)) data = File.ReadAllBytes(path);
        }

        public bool isDone { get { return true; } }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (data != null) texture.LoadImage(data);
        }
    }
}
