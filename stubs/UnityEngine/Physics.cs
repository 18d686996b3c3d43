// A plain stand-in for the Unity engine's physics: bodies fall and rest on solid colliders, triggers report
// overlaps and rays find colliders. No general physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum ForceMode { Impulse }

public class Rigidbody : Component
{
    public float mass = 1;
    public Vector3 linearVelocity;
    public Vector3 position => transform.position;

    public void AddForce(Vector3 force, ForceMode mode) => linearVelocity = linearVelocity + force * (1 / mass);
}

public abstract class Collider : Component
{
    public bool isTrigger;
    internal abstract Vector3 ClosestPoint(Vector3 point);
    internal abstract bool Raycast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal);
}

// Centred on its object.
public class SphereCollider : Collider
{
    public float radius = 0.5f;

    internal override Vector3 ClosestPoint(Vector3 point)
    {
        Vector3 d = point - transform.position;
        return d.magnitude <= radius ? point : transform.position + d.normalized * radius;
    }

    internal override bool Raycast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
    {
        Vector3 o = origin - transform.position;
        float b = Vector3.Dot(o, direction), disc = b * b - Vector3.Dot(o, o) + radius * radius;
        distance = -b - MathF.Sqrt(Math.Max(disc, 0));
        normal = (o + direction * distance).normalized;
        return disc >= 0 && distance >= 0;
    }
}

// Axis-aligned and centred on its object, for floors and blocks.
public class BoxCollider : Collider
{
    public Vector3 size = new Vector3(1, 1, 1);
    static readonly Vector3[] axes = { Vector3.right, Vector3.up, Vector3.forward };

    internal override Vector3 ClosestPoint(Vector3 point)
    {
        Vector3 c = transform.position, h = size * 0.5f;
        return new Vector3(Mathf.Clamp(point.x, c.x - h.x, c.x + h.x), Mathf.Clamp(point.y, c.y - h.y, c.y + h.y), Mathf.Clamp(point.z, c.z - h.z, c.z + h.z));
    }

    // Where the ray enters the box through the last of the three pairs of faces it crosses.
    internal override bool Raycast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
    {
        float near = float.NegativeInfinity, far = float.PositiveInfinity;
        normal = Vector3.zero;
        for (int i = 0; i < 3; i++)
        {
            float low = transform.position[i] - size[i] / 2 - origin[i], high = low + size[i];
            if (direction[i] == 0)
            {
                if (low > 0 || high < 0) far = -1;
                continue;
            }
            float t1 = low / direction[i], t2 = high / direction[i];
            if (Math.Min(t1, t2) > near)
            {
                near = Math.Min(t1, t2);
                normal = axes[i] * -Math.Sign(direction[i]);
            }
            far = Math.Min(far, Math.Max(t1, t2));
        }
        distance = near;
        return near <= far && near >= 0;
    }
}

public struct RaycastHit
{
    public Vector3 normal;
}

public static class Physics
{
    public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    internal static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

    static Collider[] Colliders() => Object.FindObjectsByType<Collider>(FindObjectsSortMode.None);

    public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(origin, direction, out _, maxDistance);

    // The nearest solid collider within the distance, skipping any the ray starts inside.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default;
        direction = direction.normalized;
        float nearest = maxDistance;
        bool found = false;
        // Trigger colliders are always skipped here. Unity's raycasts hit triggers by default
        // unless queriesHitTriggers is turned off.
        foreach (Collider c in Colliders().Where(c => !c.isTrigger && (c.ClosestPoint(origin) - origin).magnitude > 0))
        {
            if (c.Raycast(origin, direction, out float distance, out Vector3 normal) && distance <= nearest)
            {
                nearest = distance;
                hitInfo.normal = normal;
                found = true;
            }
        }
        return found;
    }

    // Gravity and velocity move each body; its solid spheres are pushed out of solid colliders. Then trigger messages.
    internal static void Step()
    {
        Collider[] all = Colliders();
        foreach (Rigidbody rb in Object.FindObjectsByType<Rigidbody>(FindObjectsSortMode.None))
        {
            // Every body falls and moves freely: this stub has no useGravity, isKinematic, drag or
            // constraints, unlike Unity.
            rb.linearVelocity = rb.linearVelocity + gravity * Time.fixedDeltaTime;
            rb.transform.position = rb.position + rb.linearVelocity * Time.fixedDeltaTime;
            // Only the body's own solid spheres are pushed out, and only the body itself moves;
            // colliders on other bodies act as fixed walls. Unlike Unity, a box on a body passes
            // through everything, bodies never turn, and no OnCollision messages are sent.
            foreach (SphereCollider s in rb.gameObject.components.OfType<SphereCollider>().Where(s => !s.isTrigger))
            {
                foreach (Collider other in all.Where(o => !o.isTrigger && o.gameObject != rb.gameObject))
                {
                    Vector3 d = s.transform.position - other.ClosestPoint(s.transform.position);
                    if (d.magnitude >= s.radius || d.magnitude == 0) continue;
                    Vector3 n = d.normalized;
                    rb.transform.position = rb.position + n * (s.radius - d.magnitude);
                    rb.linearVelocity = rb.linearVelocity - n * Math.Min(0, Vector3.Dot(rb.linearVelocity, n));
                }
            }
        }

        HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < all.Length; i++)
        {
            for (int j = i + 1; j < all.Length; j++)
            {
                Collider a = all[i], b = all[j];
                if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>()) && Overlap(a, b))
                {
                    now.Add((a, b));
                }
            }
        }
        foreach ((Collider, Collider) pair in now.Except(overlaps).ToList()) Tell(pair, "OnTriggerEnter");
        foreach ((Collider, Collider) pair in overlaps.Except(now).ToList()) Tell(pair, "OnTriggerExit");
        overlaps = now;
    }

    /// <summary>
    /// Only pairs that include a sphere are tested, so two box colliders never overlap here, unlike
    /// Unity.
    /// </summary>
    static bool Overlap(Collider a, Collider b) => a is SphereCollider s ? (b.ClosestPoint(s.transform.position) - s.transform.position).magnitude < s.radius : b is SphereCollider && Overlap(b, a);

    // Every behaviour of both objects hears of the other's collider.
    static void Tell((Collider a, Collider b) pair, string message)
    {
        foreach (MonoBehaviour m in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, message, pair.b);
        foreach (MonoBehaviour m in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, message, pair.a);
    }
}
