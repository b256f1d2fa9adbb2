// Stand-in for Unity's 2D physics: Rigidbody2D moves its transform by velocity each frame (unless
// kinematic; no gravity, no pushing), along x then y; on each, its solid colliders stop touching a solid
// collider without a body (a wall, an obstacle) ahead, so a body slides along walls. Each frame every
// active collider on a body (its own or a parent's Rigidbody2D) is tested against every other active
// collider not on the same body: boxes as axis-aligned rectangles, circles as circles, sizes scaled by
// |lossyScale|, a zero size touches nothing; two solid colliders touching (within Touch) overlap. An
// overlap sends OnTriggerEnter2D/Stay2D/Exit2D(Collider2D other) when either collider is a trigger, else
// OnCollisionEnter2D/Stay2D/Exit2D(Collision2D), to the MonoBehaviours of each collider's own GameObject
// (each side gets the other collider). A destroyed collider sends its Exits as it goes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        [NonSerialized] Vector2 v;
        public bool isKinematic;
        public Vector2 velocity { get { Check(); return v; } set { Check(); v = value; } }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal Rigidbody2D Body()
        {
            for (Transform t = go.tr; t != null; t = t.parentT)
                if (t.go.Find(typeof(Rigidbody2D)) is Rigidbody2D rb) return rb;
            return null;
        }

        // World centre, half size (boxes) or radius (circles, radius >= 0 means circle).
        internal abstract void Shape(out Vector2 center, out Vector2 half, out float radius);

        internal Vector2 Center(Vector3 scale)
        {
            Vector3 p = go.tr.position;
            return new Vector2(p.x + offset.x * Math.Abs(scale.x), p.y + offset.y * Math.Abs(scale.y));
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override void Shape(out Vector2 center, out Vector2 half, out float radius)
        {
            Vector3 s = go.tr.lossyScale;
            center = Center(s);
            half = new Vector2(size.x * Math.Abs(s.x) / 2f, size.y * Math.Abs(s.y) / 2f);
            radius = -1f;
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override void Shape(out Vector2 center, out Vector2 half, out float r)
        {
            Vector3 s = go.tr.lossyScale;
            center = Center(s);
            half = Vector2.zero;
            r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
        }
    }

    // What OnCollision...2D receives: the other collider, and its body's object (or its own).
    public sealed class Collision2D
    {
        internal Collision2D(Collider2D other, Rigidbody2D otherBody)
        {
            collider = other;
            gameObject = otherBody != null ? otherBody.go : other.go;
        }

        public Collider2D collider { get; }
        public GameObject gameObject { get; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public static class Physics2D
    {
        struct Shape
        {
            public Collider2D c; public Rigidbody2D body; public Vector2 center, half; public float radius;
            public bool Empty { get { return radius < 0f ? half.x <= 0f || half.y <= 0f : radius <= 0f; } }
        }

        sealed class Contact { public Collider2D a, b; public bool trigger; }
        static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

        // The active colliders overlapping the rectangle with these corners.
        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB)
        {
            var area = new Shape
            {
                center = (pointA + pointB) / 2f,
                half = new Vector2(Math.Abs(pointA.x - pointB.x) / 2f, Math.Abs(pointA.y - pointB.y) / 2f),
                radius = -1f
            };
            var found = new List<Collider2D>();
            foreach (Shape s in ActiveShapes()) if (Overlap(s, area)) found.Add(s.c);
            return found.ToArray();
        }

        static List<Shape> ActiveShapes()
        {
            var list = new List<Shape>();
            foreach (Collider2D c in EngineLoop.colliders)
            {
                if (c.destroyed || !c.enabledFlag || !c.go.ActiveInHierarchy) continue;
                var s = new Shape { c = c, body = c.Body() };
                c.Shape(out s.center, out s.half, out s.radius);
                if (!s.Empty) list.Add(s);
            }
            return list;
        }

        // Whether they overlap, each grown by grow (shrunk when negative).
        static bool Overlap(Shape a, Shape b, float grow = 0f)
        {
            if (a.Empty || b.Empty) return false;
            if (a.radius >= 0f && b.radius >= 0f)
                return (a.center - b.center).sqrMagnitude < (a.radius + b.radius + grow) * (a.radius + b.radius + grow);
            if (a.radius < 0f && b.radius < 0f)
                return Math.Abs(a.center.x - b.center.x) < a.half.x + b.half.x + grow && Math.Abs(a.center.y - b.center.y) < a.half.y + b.half.y + grow;
            Shape circle = a.radius >= 0f ? a : b, box = a.radius >= 0f ? b : a;
            var nearest = new Vector2(
                Math.Max(box.center.x - box.half.x, Math.Min(circle.center.x, box.center.x + box.half.x)),
                Math.Max(box.center.y - box.half.y, Math.Min(circle.center.y, box.center.y + box.half.y)));
            return (nearest - circle.center).sqrMagnitude < (circle.radius + grow) * (circle.radius + grow);
        }

        const float Touch = 0.01f;

        // How far (d) a body's solid shapes go along x (or y) before a wall ahead, that they would get
        // into, stops them touching it. A wall already overlapped holds them only while they go nearer.
        static float Travel(List<Shape> own, List<Shape> walls, bool x, float d)
        {
            foreach (Shape s in own)
                foreach (Shape w in walls)
                {
                    Shape moved = s;
                    moved.center += x ? new Vector2(d, 0f) : new Vector2(0f, d);
                    float ahead = (x ? w.center.x - s.center.x : w.center.y - s.center.y) * Math.Sign(d);
                    if (ahead <= 0f || !Overlap(moved, w, -Touch)) continue;
                    float gap = ahead - Reach(s, x) - Reach(w, x);
                    d = Math.Sign(d) * Math.Max(0f, Math.Min(Math.Abs(d), gap));
                }
            return d;
        }

        static float Reach(Shape s, bool x) { return s.radius >= 0f ? s.radius : x ? s.half.x : s.half.y; }

        static long Key(Collider2D a, Collider2D b)
        {
            return a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            List<Shape> shapes = ActiveShapes();
            List<Shape> walls = shapes.FindAll(s => s.body == null && !s.c.isTrigger);
            foreach (Rigidbody2D rb in EngineLoop.bodies.ToArray())
            {
                if (rb.destroyed || rb.isKinematic || !rb.go.ActiveInHierarchy) continue;
                List<Shape> own = shapes.FindAll(s => ReferenceEquals(s.body, rb) && !s.c.isTrigger);
                Vector2 v = rb.velocity;
                float dx = Travel(own, walls, true, v.x * dt);
                for (int i = 0; i < own.Count; i++) { Shape s = own[i]; s.center.x += dx; own[i] = s; }
                float dy = Travel(own, walls, false, v.y * dt);
                Transform t = rb.go.tr;
                Vector3 p = t.position;
                t.position = new Vector3(p.x + dx, p.y + dy, p.z);
            }

            shapes = ActiveShapes();
            var now = new Dictionary<long, Contact>();
            for (int i = 0; i < shapes.Count; i++)
            {
                if (shapes[i].body == null) continue;
                for (int j = 0; j < shapes.Count; j++)
                {
                    if (j == i || ReferenceEquals(shapes[j].body, shapes[i].body)) continue;
                    if (shapes[j].body != null && j < i) continue;
                    Collider2D a = shapes[i].c, b = shapes[j].c;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!Overlap(shapes[i], shapes[j], trigger ? 0f : Touch)) continue;
                    now[Key(a, b)] = new Contact { a = a, b = b, trigger = trigger };
                }
            }

            Dictionary<long, Contact> before = contacts;
            contacts = now;
            var current = new List<KeyValuePair<long, Contact>>(now);
            foreach (var kv in before) if (!now.ContainsKey(kv.Key)) Send(kv.Value, "Exit", true, true);
            foreach (var kv in current) if (!before.ContainsKey(kv.Key)) Send(kv.Value, "Enter", true, true);
            foreach (var kv in current) if (before.ContainsKey(kv.Key)) Send(kv.Value, "Stay", true, true);
        }

        static void Send(Contact contact, string phase, bool toA, bool toB)
        {
            string message = (contact.trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            if (toA) Send(contact.a, contact.b, message, contact.trigger);
            if (toB) Send(contact.b, contact.a, message, contact.trigger);
        }

        static void Send(Collider2D self, Collider2D other, string message, bool trigger)
        {
            if (self.destroyed || !self.go.ActiveInHierarchy) return;
            object arg = trigger ? (object)other : new Collision2D(other, other.destroyed ? null : other.Body());
            EngineLoop.Dispatch(self.go, message, arg);
        }

        // Colliders about to be destroyed: the other side of each of their contacts gets its Exit now.
        internal static void Removed(List<Component> gone)
        {
            var set = new HashSet<Component>(gone, ReferenceEqualityComparer.Instance);
            foreach (var kv in new List<KeyValuePair<long, Contact>>(contacts))
            {
                bool a = set.Contains(kv.Value.a), b = set.Contains(kv.Value.b);
                if (!a && !b) continue;
                contacts.Remove(kv.Key);
                Send(kv.Value, "Exit", !a, !b);
            }
        }

        internal static void Clear() { contacts.Clear(); }
    }
}
