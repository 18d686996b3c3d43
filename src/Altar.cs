using UnityEngine;

/// <summary>
/// Lets the player place one matching head from the inventory; the altar reports its headName to
/// the gate so the gate can count filled altars.
/// </summary>
public class Altar : MonoBehaviour
{
    [SerializeField] GateOpener gate;
    Head head;
    public GameObject headPosition;
    public Inventory playerInventory;
    public string headName;


    private GameObject headImageObject;
    private bool canInteract = true; // Flag to allow interaction only when needed
    public bool PlayerInRange { get; private set; }

    void Start()
    {
        // Find the player's inventory
        playerInventory = FindFirstObjectByType<Inventory>();

        // Find the head position on the altar
        headPosition = transform.Find("HeadPosition").gameObject;
    }

    // Place the head on the altar
    public void PlaceHead(Head head)
    {
        this.head = head;
        this.head.Display(headPosition.transform);
        gate.CheckBool(headName);
    }

    // Optionally, you can also detect interaction when the player is in range and presses a key
    void Update()
    {
        // Once a head is placed, canInteract stays false, so each altar accepts a single head.
        if (PlayerInRange && Input.GetKeyDown(KeyCode.E) && canInteract)
        {
            // Returns null when the inventory holds no head whose Name equals headName, leaving
            // the altar open for a later try.
            Head head = playerInventory.RemoveHead(headName);
            if (head != null)
            {
                PlaceHead(head);
                canInteract = false;
            }
        }
    }

    // Check if the player is in range of the altar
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
