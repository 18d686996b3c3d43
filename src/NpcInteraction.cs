/*
 * Tracks whether a Player-tagged collider is inside this object's trigger and logs a message when
 * E is pressed while it is. The in-range flag is set on enter and cleared on exit.
 */
using UnityEngine;

public class NpcInteraction : MonoBehaviour
{
    private Npc npc;

    // Check if the player is in range
    public bool PlayerInRange { get; private set; }

    void Update()
    {
        if (PlayerInRange && Input.GetKeyDown(KeyCode.E))
        {
            Debug.Log("Player interacted with NPC");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerInRange = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerInRange = false;
        }
    }
}
