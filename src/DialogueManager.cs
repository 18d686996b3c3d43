/*
 * Shows a Dialog one sentence at a time. StartDialogue loads the sentences into a queue, shows the
 * first one and freezes the player. Any key press then advances, and once the queue is empty the
 * panel hides and movement returns. The panel is this component's own GameObject, so Update only
 * polls input while the dialogue is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DialogueManager : MonoBehaviour
{
    private Queue<string> sentences;
    public TMP_Text nameText;
    public TMP_Text dialogueText;

    [SerializeField] private PlayerController playerController; // Reference to the player object

    private bool isActive = false;
    private bool isTyping = false;

    void Awake()
    {
        sentences = new Queue<string>();
        // Hidden at load, so the panel only appears once StartDialogue activates it.
        gameObject.SetActive(false);
    }

    public void StartDialogue(Dialog dialogue)
    {
        gameObject.SetActive(true);
        Activate();
        nameText.text = dialogue.nameDia;

        // Clearing drops sentences left over from an earlier conversation that was cut short.
        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }

        string sentence = sentences.Dequeue();
        dialogueText.text = sentence;
    }

    void EndDialogue()
    {
        Debug.Log("End of conversation");
        Deactivate();
    }

    private void Update()
    {
        if (isActive && Input.anyKeyDown)
        {
            DisplayNextSentence();
        }
    }

    public void Activate()
    {
        isActive = true;
        DisablePlayerMovement();
        ShowUi();
    }

    public void Deactivate()
    {
        isActive = false;
        EnablePlayerMovement();
        HideUi();
    }

    void ShowUi()
    {
        gameObject.SetActive(true);
    }

    void HideUi()
    {
        gameObject.SetActive(false);
    }

    void EnablePlayerMovement()
    {
        if (playerController != null)
        {
            playerController.EnableMovement();
        }
    }

    void DisablePlayerMovement()
    {
        if (playerController != null)
        {
            playerController.DisableMovement();
        }
    }
}
