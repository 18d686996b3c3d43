using UnityEngine;

/// <summary>
/// A collectible head; its sprite fills the inventory slot and is shown on an altar when placed.
/// </summary>
public class Head : MonoBehaviour
{
    public string Name;
    public Texture2D Texture;
    public Sprite Image;
    private GameObject headImageObject;

    // Create the head sprite on start
    public void Start()
    {
        Image = Sprite.Create(Texture, new Rect(0, 0, Texture.width, Texture.height), new Vector2(0.5f, 0.5f));
    }

    // Keep the displayed head image facing the camera
    void Update()
    {
        if (headImageObject != null)
        {
            // Make the image face the player
            headImageObject.transform.LookAt(Camera.main.transform);
        }
    }

    /// <summary>
    /// Creates a new sprite object under the given transform, centred on it; each call makes
    /// another object.
    /// </summary>
    public void Display(Transform parent)
    {
        // Create a new GameObject with a SpriteRenderer and set the Sprite
        headImageObject = new GameObject(Name); // Set the object name
        SpriteRenderer spriteRenderer = headImageObject.AddComponent<SpriteRenderer>();
        spriteRenderer.sprite = Image;

        // Optionally, parent the new GameObject to the passed transform (e.g., the altar)
        headImageObject.transform.SetParent(parent);

        // Optionally, set the position to zero in local space (if needed)
        headImageObject.transform.localPosition = Vector3.zero;
    }

    public void Interact(Inventory inv)
    {
        inv.AddHead(this);
    }
}
