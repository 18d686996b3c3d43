using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills UI slots in child order and empties them by head name.
/// </summary>
public class InventoryUIManager : MonoBehaviour
{
    [SerializeField] List<InvSlot> InvSlots;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        InvSlots = new List<InvSlot>();
        foreach (var item in GetComponentsInChildren<InvSlot>())
        {
            InvSlots.Add(item);
        }
    }

    public void AddHead(Head head)
    {
        // When every slot is occupied the head is still in the inventory but not shown.
        foreach (InvSlot slot in InvSlots)
        {
            if (!slot.isOccupied)
            {
                slot.AddHead(head);
                return; // Exit the method after adding the head to the first available slot
            }
        }
    }

    public void RemoveHead(Head head)
    {
        // Find the InventorySlot occupied by the head
        InvSlot foundSlot = InvSlots.Find(i => i.isOccupied && i.head.Name == head.Name);

        // Nothing to remove if no slot holds the head
        if (!foundSlot)
        {
            return;
        }

        foundSlot.RemoveHead();
    }
}
