/*
 * Keeps the player tied to one active checkpoint. Pressing C or falling below OBLimit moves the
 * player there through Checkpoint.TP. Checkpoint triggers report activation through
 * UpdateActiveCheckpoint, which clears every other checkpoint's flag, so the first active one
 * found is the current one.
 */
using UnityEngine;

public class CheckPointManager : MonoBehaviour
{
    [SerializeField] Checkpoint[] checkpoints;
    [SerializeField] GameObject player;
    [SerializeField] float OBLimit = -5f;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        // Replaces any Inspector list with every checkpoint in the scene, unsorted, so the element
        // 0 fallback is whichever one Unity returns first.
        checkpoints = FindObjectsByType<Checkpoint>(FindObjectsSortMode.None);
        if (player == null)
        {
            Debug.Log("Player not assigned");
            enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            Checkpoint c = GetActiveCheckpoint();
            if (c != null && !c.teleporting)
            {
                c.TP(player);
            }
        }
        CheckIfOutOfBounds();
    }

    Checkpoint GetActiveCheckpoint()
    {
        foreach (Checkpoint checkpoint in checkpoints)
        {
            if (checkpoint.isActive)
            {
                return checkpoint;
            }
        }
        return checkpoints[0]; // Return the default checkpoint if none are active
    }
    public void UpdateActiveCheckpoint(Checkpoint checkpoint)
    {
        foreach (Checkpoint cp in checkpoints)
        {
            if (cp != checkpoint)
            {
                cp.isActive = false;
            }
        }
    }

    public void CheckIfOutOfBounds()
    {
        Checkpoint cp = GetActiveCheckpoint();
        // With the default OBLimit of -5, a player at y = -5.2 is moved to the checkpoint in the
        // same frame.
        if (cp != null && player.transform.position.y < OBLimit)
        {
            Debug.Log("Player out of bounds");
            cp.TP(player);
        }
    }
}
