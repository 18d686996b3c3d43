/*
 * Pushes or pulls rigidbodies that carry an IMagnetable component while they are inside a trigger
 * sphere around the magnet. Trigger events maintain the list of bodies in range. FixedUpdate
 * applies an impulse toward the magnet when the types differ and away from it when they match.
 */
using UnityEngine;
using System.Collections.Generic;

public class Magnet : MonoBehaviour, IMagnetable
{
    public enum MagnetType
    {
        Positive,
        Negative
    }

    [SerializeField] private MagnetType type;
    public MagnetType Type { get { return type; } set { type = value; } }
    [SerializeField] private float forceStrength = 5f;
    [SerializeField] private float range = 5f;

    private List<Rigidbody> affectedObjects = new List<Rigidbody>();

    void Start()
    {
        SphereCollider rangeCollider = GetComponent<SphereCollider>();
        if (rangeCollider == null)
        {
            rangeCollider = gameObject.AddComponent<SphereCollider>();
        }
        rangeCollider.isTrigger = true;
        // The radius is in local units, so the object's scale also changes the reach.
        rangeCollider.radius = range;
    }

    void FixedUpdate()
    {
        foreach (Rigidbody rb in affectedObjects)
        {
            if (rb == null) continue;

            IMagnetable magnetable;
            if (rb.TryGetComponent<IMagnetable>(out magnetable))
            {
                Vector3 direction = (transform.position - rb.position).normalized;
                // Scaling after normalizing shrinks the vertical part to a fifth of its
                // unit-length share, so the force acts mostly horizontally.
                direction.y *= 0.2f;
                // With the default strength of 5 and a 0.02 s fixed step, each step adds an
                // impulse of 0.1.
                float forceAmount = forceStrength * Time.fixedDeltaTime;

                if (magnetable.Type != this.Type)
                {
                    rb.AddForce(direction * forceAmount, ForceMode.Impulse);
                }
                else
                {
                    rb.AddForce(-direction * forceAmount, ForceMode.Impulse);
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Rigidbody rb;
        if (other.TryGetComponent<Rigidbody>(out rb))
        {
            if (other.GetComponent<IMagnetable>() != null)
            {
                affectedObjects.Add(rb);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        Rigidbody rb;
        if (other.TryGetComponent<Rigidbody>(out rb))
        {
            affectedObjects.Remove(rb);
        }
    }
}
