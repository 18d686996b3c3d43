/*
 * Holds a name and a starting dialog; both dialogue methods only write a log message.
 */
using UnityEngine;

public class Npc : MonoBehaviour
{
    public string Name { get; set; } = "NPC";

    [SerializeField] private Dialog startingDialog;
    public PlayerController Player;

    public void StartDialogue()
    {
        Debug.Log("Dialogue started");
    }

    public void SkipDialogue()
    {
        Debug.Log("Dialogue skipped");
    }
}
