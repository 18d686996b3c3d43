/*
 * Plays its Scene's slides each time the player enters the trigger; the log text is the same
 * whatever the Scene.
 */
using UnityEngine;

public class SceneTrigger : MonoBehaviour
{
    [SerializeField] Scene scene;
    [SerializeField] SlideShowManager slideShowManager;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Player reached the end of the level");
            slideShowManager.StartSlideShow(scene);
        }
    }
}
