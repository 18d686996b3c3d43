using UnityEngine;

/// <summary>
/// One UI image slot; the image is hidden while the slot is empty.
/// </summary>
public class InvSlot : MonoBehaviour
{
    public Head head;
    public bool isOccupied;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        GetComponent<UnityEngine.UI.Image>().enabled = false;
    }

    public void AddHead(Head head)
    {
        this.head = head;

        // Get the image component and update its sprite
        UnityEngine.UI.Image headImage = GetComponent<UnityEngine.UI.Image>();
        headImage.sprite = head.Image;
        headImage.enabled = true;
        isOccupied = true;
    }

    public void RemoveHead()
    {
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        // head keeps its old reference after removal; lookups pass over slots that are not occupied.
        isOccupied = false;
    }
}
