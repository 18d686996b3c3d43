/*
 * Plays a Scene as timed slides while the player is frozen. StartSlideShow queues the textures,
 * and each DisplayNextSlide coroutine shows one slide, waits, then starts the next. When the queue
 * runs out, the panel hides and the application quits if the Scene has End set; otherwise movement
 * returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlideShowManager : MonoBehaviour
{
    public Image slideImage;
    public float slideDuration = 2f;
    public Queue<Texture2D> slides;
    private Scene currentScene;
    [SerializeField] private PlayerController playerController; // Reference to the player object

    public void StartSlideShow(Scene scene)
    {
        if (slides == null)
        {
            slides = new Queue<Texture2D>();
        }
        currentScene = scene;
        // Three textures at a duration of 2 run about 6 seconds before the show ends.
        slideDuration = scene.duration;
        slides.Clear();

        foreach (Texture2D texture in scene.textures)
        {
            slides.Enqueue(texture);
        }

        playerController.DisableMovement();
        gameObject.SetActive(true);

        StartCoroutine(DisplayNextSlide());
    }

    public IEnumerator DisplayNextSlide()
    {
        if (slides.Count == 0)
        {
            EndSlideShow();
            yield break;
        }

        Texture2D texture = slides.Dequeue();
        // A new sprite is created per slide and destroyed when its time is up; the texture is used whole.
        slideImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

        yield return new WaitForSeconds(slideDuration);
        Destroy(slideImage.sprite);

        StartCoroutine(DisplayNextSlide());
    }

    private void EndSlideShow()
    {
        gameObject.SetActive(false);

        if (currentScene.End)
        {
            // Quit has no effect in the Unity editor.
            Application.Quit();
        }

        else
            playerController.EnableMovement();
    }
}
