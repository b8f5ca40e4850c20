// Stand-in for Unity's 2D physics: bodies that fall and move, box colliders, Enter/Stay/Exit
// contacts sent as collision or trigger messages to both objects, push-out of a Dynamic body from
// a solid collider, and OverlapBoxAll. Boxes are axis-aligned and follow position and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        internal Vector2 force;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
        /// <summary>A force in the default mode, with mass 1: it acts over the next physics step.</summary>
        public void AddForce(Vector2 f) => force += f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal float minX, minY, maxX, maxY;

        internal Rigidbody2D Body
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var rb = t.gameObject.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        internal virtual void UpdateBounds() { }
        internal bool Live => !destroyed && enabled && gameObject.IsLive && !gameObject.pendingDestroy && gameObject.activeInHierarchy;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal override void UpdateBounds()
        {
            var s = transform.lossyScale;
            var p = transform.position;
            float hx = Math.Abs(size.x * s.x) / 2, hy = Math.Abs(size.y * s.y) / 2;
            float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
            minX = cx - hx; maxX = cx + hx; minY = cy - hy; maxY = cy + hy;
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public Collision2D(Collider2D other) { collider = other; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static readonly Dictionary<long, (Collider2D a, Collider2D b, bool trigger)> contacts = new();
        const float Cell = 8f, Touching = 1e-4f;
        static readonly Dictionary<int, List<Collider2D>> grid = new();
        static readonly List<Collider2D> live = new List<Collider2D>();
        static int version, gridVersion = -1, nextId;
        static readonly Dictionary<Collider2D, int> ids = new();

        /// <summary>Marks the boxes as moved, so the next query builds the grid again.</summary>
        internal static void Touch() => version++;

        internal static void Add(Component c)
        {
            if (c is Collider2D col) { colliders.Add(col); ids[col] = nextId++; }
            else if (c is Rigidbody2D rb) bodies.Add(rb);
            else return;
            Touch();
        }

        internal static void Compact()
        {
            colliders.RemoveAll(c => c.destroyed && ids.Remove(c));
            bodies.RemoveAll(b => b.destroyed);
            Touch();
        }

        internal static void Reset()
        {
            colliders.Clear(); bodies.Clear(); contacts.Clear(); grid.Clear(); live.Clear(); ids.Clear();
            Touch();
        }

        static void EnsureGrid()
        {
            if (gridVersion == version) return;
            foreach (var list in grid.Values) list.Clear();
            live.Clear();
            foreach (var c in colliders)
            {
                if (!c.Live) continue;
                c.UpdateBounds();
                live.Add(c);
                for (int i = CellOf(c.minX), n = CellOf(c.maxX); i <= n; i++)
                {
                    if (!grid.TryGetValue(i, out var list)) grid[i] = list = new List<Collider2D>();
                    list.Add(c);
                }
            }
            gridVersion = version;
        }

        static int CellOf(float x) => (int)Math.Floor(x / Cell);

        static void Candidates(float minX, float maxX, HashSet<Collider2D> into)
        {
            for (int i = CellOf(minX) - 1, n = CellOf(maxX) + 1; i <= n; i++)
                if (grid.TryGetValue(i, out var list)) into.UnionWith(list);
        }

        static bool Overlaps(Collider2D a, float minX, float minY, float maxX, float maxY)
            => a.minX <= maxX + Touching && minX <= a.maxX + Touching && a.minY <= maxY + Touching && minY <= a.maxY + Touching;

        /// <summary>
        /// The angle is ignored, so the box stays axis-aligned, where Unity turns it by that many
        /// degrees; edges that only touch do not count here, unlike in Step.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle)
        {
            EnsureGrid();
            float minX = point.x - size.x / 2, maxX = point.x + size.x / 2, minY = point.y - size.y / 2, maxY = point.y + size.y / 2;
            var found = new List<Collider2D>();
            var seen = new HashSet<Collider2D>();
            for (int i = CellOf(minX), n = CellOf(maxX); i <= n; i++)
            {
                if (!grid.TryGetValue(i, out var list)) continue;
                foreach (var c in list)
                    if (c.Live && seen.Add(c) && c.minX < maxX && minX < c.maxX && c.minY < maxY && minY < c.maxY) found.Add(c);
            }
            return found.ToArray();
        }

        internal static void Step(float dt)
        {
            foreach (var rb in bodies.ToArray())
            {
                if (rb.destroyed || !rb.gameObject.IsLive || !rb.gameObject.activeInHierarchy) continue;
                // Bodies act as mass 1 with no linear drag, which are Unity's defaults; the mass
                // and drag settings Unity offers do not exist here.
                if (rb.bodyType == RigidbodyType2D.Dynamic)
                    rb.velocity += (gravity * rb.gravityScale + rb.force) * dt;
                rb.force = Vector2.zero;
                if (rb.bodyType == RigidbodyType2D.Static) continue;
                var p = rb.transform.position;
                rb.transform.position = new Vector3(p.x + rb.velocity.x * dt, p.y + rb.velocity.y * dt, p.z);
                // Angular velocity never decays here; Unity's default angular drag of 0.05 slows
                // it.
                if (rb.angularVelocity != 0) rb.transform.Rotate(new Vector3(0, 0, rb.angularVelocity * dt));
            }

            EnsureGrid();
            var current = new Dictionary<long, (Collider2D a, Collider2D b, bool trigger)>();
            var seen = new HashSet<Collider2D>();
            foreach (var a in live.ToArray())
            {
                var bodyA = a.Body;
                if (bodyA == null || bodyA.bodyType == RigidbodyType2D.Static) continue;
                a.UpdateBounds();
                seen.Clear();
                Candidates(a.minX, a.maxX, seen);
                foreach (var b in seen)
                {
                    if (b == a || !b.Live) continue;
                    var bodyB = b.Body;
                    if (bodyB == bodyA) continue;
                    bool bMoves = bodyB != null && bodyB.bodyType != RigidbodyType2D.Static;
                    if (bMoves && ids[b] < ids[a]) continue;
                    a.UpdateBounds(); b.UpdateBounds();
                    if (!Overlaps(a, b.minX, b.minY, b.maxX, b.maxY)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger) PushOut(a, bodyA, b, bodyB);
                    // Non-trigger contacts are kept even when neither body is Dynamic, such as
                    // Kinematic against Kinematic or against a collider with no body; Unity sends
                    // no collision messages for those pairs unless full kinematic contacts are
                    // turned on.
                    current[Key(a, b)] = (a, b, trigger);
                }
            }

            var messages = new List<(GameObject to, string message, object arg)>();
            foreach (var (key, c) in current)
            {
                string phase = contacts.ContainsKey(key) ? "Stay" : "Enter";
                Queue(messages, c, phase);
            }
            foreach (var (key, c) in contacts)
                if (!current.ContainsKey(key)) Queue(messages, c, "Exit");
            contacts.Clear();
            foreach (var (key, c) in current) contacts[key] = c;
            foreach (var (to, message, arg) in messages)
                if (!to.destroyed && !to.pendingDestroy) Engine.SendToObject(to, message, arg);
        }

        static void Queue(List<(GameObject, string, object)> messages, (Collider2D a, Collider2D b, bool trigger) c, string phase)
        {
            if (c.trigger)
            {
                messages.Add((c.a.gameObject, "OnTrigger" + phase + "2D", c.b));
                messages.Add((c.b.gameObject, "OnTrigger" + phase + "2D", c.a));
            }
            else
            {
                messages.Add((c.a.gameObject, "OnCollision" + phase + "2D", new Collision2D(c.b)));
                messages.Add((c.b.gameObject, "OnCollision" + phase + "2D", new Collision2D(c.a)));
            }
        }

        static long Key(Collider2D a, Collider2D b)
        {
            long x = ids[a], y = ids[b];
            return x < y ? (x << 32) | y : (y << 32) | x;
        }

        /// <summary>
        /// This moves the bodies apart at once along the axis of least overlap, half each when both
        /// are Dynamic; unlike in Unity's solver, mass, friction and bounce play no part.
        /// </summary>
        static void PushOut(Collider2D a, Rigidbody2D bodyA, Collider2D b, Rigidbody2D bodyB)
        {
            bool dynA = bodyA.bodyType == RigidbodyType2D.Dynamic;
            bool dynB = bodyB != null && bodyB.bodyType == RigidbodyType2D.Dynamic;
            if (!dynA && !dynB) return;
            float px = Math.Min(a.maxX - b.minX, b.maxX - a.minX);
            float py = Math.Min(a.maxY - b.minY, b.maxY - a.minY);
            if (px <= 0 && py <= 0) return;
            bool alongX = px < py;
            float depth = Math.Max(0, alongX ? px : py);
            float dir = alongX ? Math.Sign((a.minX + a.maxX) - (b.minX + b.maxX)) : Math.Sign((a.minY + a.maxY) - (b.minY + b.maxY));
            if (dir == 0) dir = 1;
            float share = dynA && dynB ? 0.5f : 1f;
            if (dynA) Move(bodyA, alongX, dir * depth * share);
            if (dynB) Move(bodyB, alongX, -dir * depth * share);
        }

        static void Move(Rigidbody2D rb, bool alongX, float by)
        {
            var p = rb.transform.position;
            rb.transform.position = alongX ? new Vector3(p.x + by, p.y, p.z) : new Vector3(p.x, p.y + by, p.z);
            float v = alongX ? rb.velocity.x : rb.velocity.y;
            if (v * by < 0)
                rb.velocity = alongX ? new Vector2(0, rb.velocity.y) : new Vector2(rb.velocity.x, 0);
        }
    }
}
