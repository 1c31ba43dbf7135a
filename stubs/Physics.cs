// Stand-in for the Unity engine, which can't be had here: bodies that fall and take forces, and axis-aligned
// box colliders that touch, trigger and push bodies out.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        /// <summary>
        /// angularVelocity is stored but never applied here, unlike Unity, which turns the body by
        /// it.
        /// </summary>
        public Vector3 velocity, angularVelocity;
        internal Vector3 force;
        public void AddRelativeForce(Vector3 relativeForce) => force += transform.TransformDirection(relativeForce);
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// The box stays axis-aligned at its object's position whatever the object's rotation, unlike
    /// Unity, whose box colliders turn with the transform.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        internal Collision(GameObject gameObject) => this.gameObject = gameObject;
    }

    internal static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(BoxCollider, BoxCollider)> touching = new();

        internal static void Step()
        {
            var objects = GameObject.Active();
            foreach (var body in objects.SelectMany(g => g.components).OfType<Rigidbody>())
            {
                body.velocity += (gravity + body.force) * Time.deltaTime;
                body.force = Vector3.zero;
                body.transform.position += body.velocity * Time.deltaTime;
            }
            var colliders = objects.SelectMany(g => g.components).OfType<BoxCollider>().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    var body = a.GetComponent<Rigidbody>();
                    var (self, other) = body != null ? (a, b) : (b, a);
                    body ??= b.GetComponent<Rigidbody>();
                    if (body == null || Overlap(a, b) is var p && Math.Min(p.x, Math.Min(p.y, p.z)) < -0.001f)
                        continue;
                    now.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger)
                        PushOut(body, self, other);
                    string phase = touching.Contains((a, b)) ? "Stay" : "Enter";
                    Tell(a, b, (trigger ? "OnTrigger" : "OnCollision") + phase);
                }
            // Only collisions get an Exit message here; Unity also sends OnTriggerExit when
            // trigger contact ends, which this stub never does.
            foreach (var (a, b) in touching.Where(pair => !now.Contains(pair) && !pair.Item1.isTrigger && !pair.Item2.isTrigger))
                Tell(a, b, "OnCollisionExit");
            touching = now;
        }

        // How deep the boxes overlap on each axis; a negative value is the gap between them.
        static Vector3 Overlap(BoxCollider a, BoxCollider b)
        {
            var d = a.transform.position - b.transform.position;
            var reach = (a.size + b.size) * 0.5f;
            return new Vector3(reach.x - Math.Abs(d.x), reach.y - Math.Abs(d.y), reach.z - Math.Abs(d.z));
        }

        // Moves the body out along the shallowest axis and stops it on that axis.
        static void PushOut(Rigidbody body, BoxCollider self, BoxCollider other)
        {
            var p = Overlap(self, other);
            int axis = p.x < p.y ? (p.x < p.z ? 0 : 2) : (p.y < p.z ? 1 : 2);
            if (p[axis] <= 0)
                return;
            float side = self.transform.position[axis] < other.transform.position[axis] ? -1f : 1f;
            body.transform.position[axis] += side * p[axis];
            if (body.velocity[axis] * side < 0)
                body.velocity[axis] = 0;
        }

        static void Tell(BoxCollider a, BoxCollider b, string message)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    PlayerLoop.Send(script, message, message.StartsWith("OnTrigger") ? other : new Collision(other.gameObject));
        }
    }
}
