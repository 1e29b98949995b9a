// Stand-in for the game engine (Unity's scripting API): the built-in components and physics.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        /// <summary>This renderer's own materials.</summary>
        public Material[] materials;
        /// <summary>
        /// Returns the first material itself, unlike Unity, which gives this renderer its own copy
        /// on first access.
        /// </summary>
        public Material material => materials[0];
    }

    /// <summary>Nothing is integrated: it only marks an object that may start collisions.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    /// <summary>Centred on its transform. Boxes stay axis-aligned; a sphere has half-size 0 and a radius.</summary>
    public abstract class Collider : Component
    {
        internal abstract Vector3 half { get; }
        internal virtual float round => 0;

        internal bool Overlaps(Collider o)
        {
            Vector3 d = transform.position - o.transform.position, h = half + o.half;
            float gx = Math.Abs(d.x) - h.x, gy = Math.Abs(d.y) - h.y, gz = Math.Abs(d.z) - h.z, r = round + o.round;
            var outside = new Vector3(Math.Max(gx, 0), Math.Max(gy, 0), Math.Max(gz, 0));
            return Math.Max(gx, Math.Max(gy, gz)) < 0 || outside.Dot(outside) < r * r;
        }

        /// <summary>Distance along the ray (direction of length 1) to this collider; infinity on a miss or
        /// when the collider holds the origin.</summary>
        internal abstract float Hit(Vector3 origin, Vector3 direction);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 half => size * 0.5f;

        internal override float Hit(Vector3 origin, Vector3 direction)
        {
            Vector3 c = transform.position, h = half;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, d = { direction.x, direction.y, direction.z }, e = { h.x, h.y, h.z };
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (Math.Abs(o[i]) > e[i]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near >= 0 && near <= far ? near : float.PositiveInfinity;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 half => Vector3.zero;
        internal override float round => radius;

        internal override float Hit(Vector3 origin, Vector3 direction)
        {
            var oc = origin - transform.position;
            float b = oc.Dot(direction), c = oc.Dot(oc) - radius * radius, disc = b * b - c;
            return c > 0 && b < 0 && disc >= 0 ? -b - (float)Math.Sqrt(disc) : float.PositiveInfinity;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) =>
            Raycast(new Ray(origin, direction), out hit, float.PositiveInfinity);

        /// <summary>The nearest collider on the ray, skipping any collider that holds the ray's origin.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            var d = ray.direction * (1 / (float)Math.Sqrt(ray.direction.Dot(ray.direction)));
            hit = new RaycastHit
            {
                collider = Engine.Colliders().Select(c => (c, t: c.Hit(ray.origin, d)))
                    .Where(h => h.t <= maxDistance && h.t < float.PositiveInfinity).OrderBy(h => h.t).FirstOrDefault().c
            };
            return hit.collider != null;
        }
    }

    /// <summary>Orthographic, looking along +z.</summary>
    public class Camera : Behaviour
    {
        const float orthographicSize = 8;

        /// <summary>
        /// Any active object tagged MainCamera that has a Camera counts, enabled or not, whereas
        /// Unity returns only the first enabled camera with that tag.
        /// </summary>
        public static Camera main => Engine.Active.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        Vector3 extent => new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 1);

        public Ray ScreenPointToRay(Vector3 p)
        {
            var e = extent;
            var at = transform.position + new Vector3((p.x / Screen.width * 2 - 1) * e.x, (p.y / Screen.height * 2 - 1) * e.y, 0);
            // The ray always points along +z and the camera's rotation is ignored, whereas Unity
            // aims it by the camera's transform.
            return new Ray(at, new Vector3(0, 0, 1));
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var d = w - transform.position;
            var e = extent;
            return new Vector3((d.x / e.x + 1) / 2 * Screen.width, (d.y / e.y + 1) / 2 * Screen.height, d.z);
        }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        /// <summary>The inset moved by the transform's position, read as a fraction of the screen.</summary>
        public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    /// <summary>A named blank placeholder: there is no sound here.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Prints the clip's name and ignores the position, while Unity plays the clip from a
        /// temporary source placed there.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip.name);
    }
}
