// A stand-in for the Unity engine (a host, not rebuilt): bodies, colliders and a raycast. The host delivers
// contacts itself, with GameObject.SendMessage, as Unity's physics would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public void AddForce(Vector2 force) => velocity = velocity + force * Time.deltaTime;
    }

    // a box centred on its transform
    public class Collider2D : Component
    {
        public Vector2 size = new(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collision2D(GameObject other) => gameObject = other;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // the nearest active collider on a layer of the mask that the segment crosses
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (var collider in Engine.objects.Where(o => o.active && (layerMask & 1 << o.layer) != 0)
                         .SelectMany(o => o.components.OfType<Collider2D>()))
            {
                Vector2 centre = collider.transform.position;
                // Enter and exit are measured in multiples of direction, which is not normalised
                // here as it is in Unity, so a direction of length 2 reaches twice the distance.
                float enter = 0, exit = distance;
                if (Slab(origin.x, direction.x, centre.x, collider.size.x, ref enter, ref exit)
                    && Slab(origin.y, direction.y, centre.y, collider.size.y, ref enter, ref exit) && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = collider;
                }
            }
            return hit;
        }

        static bool Slab(float origin, float direction, float centre, float size, ref float enter, ref float exit)
        {
            float low = centre - size / 2, high = centre + size / 2;
            if (direction == 0) return origin >= low && origin <= high;
            float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }
    }

    public static class LayerMask
    {
        static readonly List<string> layers = new() { "Default" };

        public static int NameToLayer(string layerName)
        {
            // Here an unknown name is given the next free index; Unity returns -1 for a layer that
            // is not defined.
            if (!layers.Contains(layerName)) layers.Add(layerName);
            return layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << NameToLayer(n));
    }
}
