using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds collected heads and mirrors each change in the inventory UI.
/// </summary>
public class Inventory : MonoBehaviour
{
    [SerializeField] List<Head> heads;
    [SerializeField] InventoryUIManager uIManager;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        // Replaces anything set in the Inspector with an empty list.
        heads = new List<Head>();
    }

    public void AddHead(Head head)
    {
        heads.Add(head);
        DisplayHead(head);
    }

    public void DisplayHead(Head head)
    {
        uIManager.AddHead(head);
    }

    public Head RemoveHead(string name)
    {
        if (heads.Count == 0)
        {
            Debug.Log("No heads in inventory to place.");
            return null;
        }


        // Find the head that matches the name
        Head head = heads.Find(h => h.Name == name);
        if (head == null)
        {
            return null;
        }
        heads.Remove(head);
        HideHead(head);
        return head;
    }

    public void HideHead(Head head)
    {
        uIManager.RemoveHead(head);
    }
}
