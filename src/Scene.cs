/*
 * Slide set for SlideShowManager: textures, seconds per slide, and whether finishing quits.
 */
using UnityEngine;

[System.Serializable]
public class Scene
{
    public Texture2D[] textures;
    public float duration = 2f;
    public bool End = false;
}
