/*
 * Plays its Scene's slides when the player enters the trigger; if that Scene has End set, the
 * application quits afterwards.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour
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
