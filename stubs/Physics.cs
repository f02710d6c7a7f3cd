// Stand-in for the Unity engine's physics, not Unity itself: no simulation, no gravity; each
// collider is a sphere that rays are cast against.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>The nearest active collider along the ray; one around the ray's origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            N.Vector3 d = N.Vector3.Normalize(direction.numerics);
            foreach (GameObject o in Engine.scene)
            {
                Collider c = o.GetComponent<Collider>();
                if (c == null || !o.activeInHierarchy)
                    continue;
                N.Vector3 center = c.transform.position.numerics, oc = origin.numerics - center;
                float b = N.Vector3.Dot(oc, d), outside = oc.LengthSquared() - c.radius * c.radius, disc = b * b - outside;
                if (outside <= 0 || disc < 0)
                    continue;
                float t = -b - MathF.Sqrt(disc);
                if (t < 0 || t >= nearest)
                    continue;
                nearest = t;
                N.Vector3 point = origin.numerics + d * t;
                hitInfo = new RaycastHit { point = new Vector3(point), normal = new Vector3((point - center) / c.radius), collider = c };
            }
            return hitInfo.collider != null;
        }

        /// <summary>Nothing to do: bodies do not collide here.</summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider collider;
    }

    /// <summary>A sphere of this radius around its object.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    /// <summary>Keeps what the scripts set; the body moves only by MovePosition or its Transform.</summary>
    public class Rigidbody : Component
    {
        public bool useGravity;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public void MovePosition(Vector3 position)
        {
            this.position = position;
        }
    }

    public enum RigidbodyConstraints
    {
        None,
        FreezeRotationX,
        FreezeRotation,
        FreezeAll
    }
}
