/*
 * Builds a sprite from the whole texture, pivoted at its centre, onto this object's
 * SpriteRenderer, and turns the object toward the main camera every frame. If no SpriteRenderer is
 * found, the component disables itself.
 */
using UnityEngine;

public class SpriteRotate : MonoBehaviour
{
    //Make the sprite always face the player
    private SpriteRenderer spriteRenderer;
    [SerializeField] Texture2D texture;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            Debug.LogError("SpriteRenderer not found!");
            enabled = false;
            return;
        }
        spriteRenderer.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    void Update()
    {
        spriteRenderer.transform.LookAt(Camera.main.transform);
    }
}
