// Stand-in for the Unity engine's orthographic Camera and its 2D physics: BoxCollider2D and
// Physics2D.Raycast as a point test under a touch.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>The first active camera whose object is tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Engine.Objects.Where(go => go.activeInHierarchy && go.tag == "MainCamera")
                    .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        float UnitsPerPixel
        {
            get { return 2f * orthographicSize / (rect.height * Screen.height); }
        }

        /// <summary>
        /// Ignores the camera's rotation and always maps orthographically in this stub, unlike
        /// Unity, which also applies rotation and perspective projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - (rect.x + rect.width / 2f) * Screen.width) * UnitsPerPixel,
                c.y + (p.y - (rect.y + rect.height / 2f) * Screen.height) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + (rect.x + rect.width / 2f) * Screen.width,
                (p.y - c.y) / UnitsPerPixel + (rect.y + rect.height / 2f) * Screen.height, p.z - c.z);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// The box stays axis-aligned in this stub, ignoring the object's rotation, unlike Unity,
        /// where the box turns with its object.
        /// </summary>
        internal bool Contains(Vector2 point)
        {
            Vector3 centre = transform.position;
            Vector3 scale = transform.lossyScale;
            return Mathf.Abs(point.x - centre.x) <= Mathf.Abs(size.x * scale.x) / 2f
                && Mathf.Abs(point.y - centre.y) <= Mathf.Abs(size.y * scale.y) / 2f;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        /// <summary>Hits the last-made active collider under the origin; the direction is not used.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            BoxCollider2D hit = Engine.Objects.Where(go => go.activeInHierarchy)
                .Select(go => go.GetComponent<BoxCollider2D>())
                .LastOrDefault(c => c != null && c.enabled && c.Contains(origin));
            return new RaycastHit2D { collider = hit, point = origin };
        }
    }
}
