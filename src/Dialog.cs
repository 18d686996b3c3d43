/*
 * Data component holding a speaker name and the sentences that DialogueManager shows one per key
 * press.
 */
using UnityEngine;

[System.Serializable]
public class Dialog : MonoBehaviour
{
    public string nameDia;
    [TextArea(3, 10)]
    public string[] sentences;
}
