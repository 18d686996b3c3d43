using UnityEngine;

/// <summary>
/// A billboard NPC: the first E press starts its dialogue, a second hands its head to the player
/// and swaps to the headless texture.
/// </summary>
public class Character : MonoBehaviour
{
    private bool spoke = false;
    private bool canInteract = true; // Flag to allow interaction only when needed
    public bool PlayerInRange { get; private set; }
    [SerializeField] Texture2D texture;
    [SerializeField] Texture2D headlessTexture;

    Inventory playerInv;

    [SerializeField] DialogueTrigger diaTriger;

    private Sprite currentSprite;

    private SpriteRenderer spriteRenderer;
    private Head head;

    // Called when the player interacts with the character
    void Interact()
    {
        // Cleared before handing over the head so later E presses never add the same head twice.
        canInteract = false;
        head.Interact(playerInv);
        spriteRenderer.sprite = Sprite.Create(headlessTexture, new Rect(0, 0, headlessTexture.width, headlessTexture.height), new Vector2(0.5f, 0.5f));
    }

    void Start()
    {
        playerInv = FindFirstObjectByType<Inventory>();
        if (playerInv == null)
        {
            Debug.LogError("No Inventory found in scene");
            enabled = false;
        }
        head = GetComponentInChildren<Head>();
        currentSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = currentSprite;
    }

    // Optionally, you can also detect interaction when the player is in range and presses a key
    void Update()
    {
        // Example: If the player is in range and presses the interact key (E key in this case)
        if (PlayerInRange && Input.GetKeyDown(KeyCode.E) && canInteract)
        {
            // Dialogue and head pickup need two separate key presses; spoke only advances on the
            // first.
            if (spoke == false)
            {
                diaTriger.TriggerDialogue();
                spoke = true;
            }
            else Interact();
        }

        // Keeps the sprite facing the main camera every frame.
        if (spriteRenderer)
        {
            spriteRenderer.transform.LookAt(Camera.main.transform);
        }
    }

    // Check if the player is in range of the NPC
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
