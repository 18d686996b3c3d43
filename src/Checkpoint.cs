/*
 * Marks itself active when the player first enters its trigger and asks the manager to deactivate
 * the rest. TP moves the given object to this checkpoint's position.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    /// <summary>
    /// Falls back to a scene search in Start when not set in the Inspector.
    /// </summary>
    [SerializeField] CheckPointManager checkpointManager;
    public bool isActive = false;
    public bool teleporting = false;

    void Start()
    {
        if (checkpointManager == null)
        {
            checkpointManager = FindFirstObjectByType<CheckPointManager>();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !isActive)
        {
            isActive = true;
            Activate();
        }
    }

    public void Activate()
    {
        isActive = true;
        checkpointManager.UpdateActiveCheckpoint(this);
    }

    public void TP(GameObject player)
    {
        teleporting = true;
        player.transform.position = transform.position;
        teleporting = false;
    }
}
