// A plain stand-in for the Unity engine, written from what the game's scripts call:
// colliders as axis-aligned boxes, rigidbodies, ground landing, contacts and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

// Every collider is a box at its object's position, turned with the world axes.
public class Collider : Component
{
    public bool isTrigger;
    public Vector3 center;
    public Vector3 size = new Vector3(1, 1, 1);

    internal Vector3 min => transform.position + center - size * 0.5f;
    internal Vector3 max => transform.position + center + size * 0.5f;
}

public class BoxCollider : Collider
{
}

public class CharacterController : Collider
{
    /// <summary>
    /// Unity's Move returns collision flags and is stopped by any solid collider; this one returns
    /// nothing and stops only on a ground's top.
    /// </summary>
    public void Move(Vector3 motion) => Physics.Move(this, motion);
}

public enum ForceMode
{
    Impulse,
}

// Mass 1.
public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool useGravity = true;

    /// <summary>
    /// The mode is ignored: every call adds the force to the velocity at once, which matches
    /// Unity's Impulse only because the mass here is 1.
    /// </summary>
    public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
}

public class Collision
{
    public GameObject gameObject { get; internal set; }
}

public static class Physics
{
    public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    internal static HashSet<(Collider, Collider)> touching = new(), ignored = new();

    public static void IgnoreCollision(Collider collider1, Collider collider2)
    {
        ignored.Add((collider1, collider2));
        ignored.Add((collider2, collider1));
    }

    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = new RaycastHit();
        return Raycast(ray.origin, ray.direction, maxDistance);
    }

    // A box that the ray starts strictly inside is not hit.
    public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
    {
        foreach (var c in Engine.All<Collider>())
        {
            var (min, max) = (c.min, c.max);
            float enter = float.MinValue, exit = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (direction[i] == 0)
                {
                    if (origin[i] <= min[i] || origin[i] >= max[i]) enter = float.MaxValue;
                    continue;
                }
                float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
                enter = Math.Max(enter, Math.Min(a, b));
                exit = Math.Min(exit, Math.Max(a, b));
            }
            if (enter >= 0 && enter <= exit && enter <= maxDistance) return true;
        }
        return false;
    }

    static bool Apart(Vector3 min1, Vector3 max1, Vector3 min2, Vector3 max2, int axis) =>
        min1[axis] >= max2[axis] || min2[axis] >= max1[axis];

    // Moves a body; one that goes down through the top of the ground, having been above it, stops on that top.
    internal static bool Move(Collider body, Vector3 motion)
    {
        float before = body.min.y;
        body.transform.position += motion;
        var grounds = Engine.All<Collider>().Where(g => !g.isTrigger && g.GetComponent<Rigidbody>() == null && g.GetComponent<CharacterController>() == null
            && before >= g.max.y && body.min.y < g.max.y && !Apart(body.min, body.max, g.min, g.max, 0) && !Apart(body.min, body.max, g.min, g.max, 2)).ToList();
        if (!grounds.Any()) return false;
        var p = body.transform.position;
        p.y = grounds.Max(g => g.max.y) + body.size.y * 0.5f - body.center.y;
        body.transform.position = p;
        return true;
    }

    internal static void Step()
    {
        var swept = new Dictionary<Collider, (Vector3, Vector3)>();
        foreach (var rb in Engine.All<Rigidbody>())
        {
            var c = rb.GetComponent<Collider>();
            if (rb.useGravity) rb.velocity += gravity * Time.deltaTime;
            if (c == null)
            {
                rb.transform.position += rb.velocity * Time.deltaTime;
                continue;
            }
            var (min, max) = (c.min, c.max);
            if (Move(c, rb.velocity * Time.deltaTime)) rb.velocity.y = 0;
            // A rigidbody's box covers its whole step, so a fast shot cannot pass through.
            swept[c] = (Vector3.Min(min, c.min), Vector3.Max(max, c.max));
        }
            var colliders = Engine.All<Collider>().ToList();
        var boxes = colliders.Select(c => swept.GetValueOrDefault(c, (c.min, c.max))).ToList();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
            {
                var (a, b) = (colliders[i], colliders[j]);
                var ((amin, amax), (bmin, bmax)) = (boxes[i], boxes[j]);
                if (!a.gameObject.active || !b.gameObject.active || ignored.Contains((a, b))
                    || Enumerable.Range(0, 3).Any(axis => Apart(amin, amax, bmin, bmax, axis))) continue;
                now.Add((a, b));
                bool first = !touching.Contains((a, b));
                // Unity sends collision and trigger messages only when a rigidbody is involved;
                // here any two overlapping active boxes get them. A solid pair gets no
                // OnCollisionStay, and no Exit message is sent.
                if (!a.isTrigger && !b.isTrigger)
                {
                    if (!first) continue;
                    Send(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Send(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    continue;
                }
                if (first)
                {
                    Send(a, "OnTriggerEnter", b);
                    Send(b, "OnTriggerEnter", a);
                }
                Send(a, "OnTriggerStay", b);
                Send(b, "OnTriggerStay", a);
            }
        touching = now;
    }

    static void Send(Collider to, string message, object argument)
    {
        foreach (var behaviour in to.gameObject.components.OfType<MonoBehaviour>()) behaviour.Send(message, argument);
    }
}
