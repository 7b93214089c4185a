// A stand-in for the Unity engine (a host, not rebuilt): the player loop. Boot and Step are host calls,
// made by whatever plays the engine's part; the rest serves the scripts' calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        static readonly List<(MonoBehaviour target, string method, double due)> invokes = new();
        static readonly Dictionary<GameObject, double> destroys = new();
        static double now;

        // host: the objects of the active scene, as physics and the host's tools see them
        public static IReadOnlyList<GameObject> Objects => objects;

        // host: runs the [RuntimeInitializeOnLoadMethod] methods of the game's scripts (Assembly-CSharp)
        public static void Boot()
        {
            foreach (var method in Assembly.Load("Assembly-CSharp").GetTypes()
                         .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                         .Where(m => m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
                method.Invoke(null, null);
        }

        // host: one frame of dt seconds
        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            now += dt;
            foreach (var behaviour in Running().Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            var running = Running().Where(b => b.started).ToList();
            foreach (var behaviour in running) behaviour.Call("FixedUpdate");
            foreach (var body in objects.Where(o => o.active).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
                body.transform.position += (Vector3)(body.velocity * dt);
            foreach (var behaviour in running) behaviour.Call("Update");
            foreach (var due in invokes.Where(i => i.due <= now).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                due.target.Call(due.method);
            }
            foreach (var obj in destroys.Where(d => d.Value <= now).Select(d => d.Key).ToList()) Remove(obj);
            Input.EndFrame();
        }

        static IEnumerable<MonoBehaviour> Running() =>
            objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>());

        internal static void Invoke(MonoBehaviour target, string method, float time) => invokes.Add((target, method, now + time));

        internal static void Destroy(GameObject obj, float t)
        {
            if (!destroys.TryGetValue(obj, out var due) || now + t < due) destroys[obj] = now + t;
        }

        internal static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            destroys.Remove(obj);
            invokes.RemoveAll(i => i.target.gameObject == obj);
        }
    }
}
