using TMPro;
using UnityEngine;

/// <summary>
/// Starts its Dialog once on E; isActive is never set back to true afterwards.
/// </summary>
public class DialogueTrigger : MonoBehaviour
{
    private bool isActive = true;
    public Dialog dialog;
    public bool PlayerInRange { get; private set; }
    [SerializeField] DialogueManager dialogueManager;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
    }

    public void TriggerDialogue()
    {
        dialogueManager.StartDialogue(dialog);
        // Stops this trigger from restarting the same dialogue.
        isActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerInRange && Input.GetKeyDown(KeyCode.E) && isActive)
        {
            TriggerDialogue();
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
