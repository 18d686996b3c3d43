using UnityEngine;

/// <summary>
/// Plays the assigned slideshow when the scene starts.
/// </summary>
public class StartScene : MonoBehaviour
{
    //Literally just used to start the scene when place into a scene lol
    public Scene scene;
    public SlideShowManager slideShowManager;

    void Start()
    {
        if (scene != null)
        {
            slideShowManager.StartSlideShow(scene);
        }
    }
}
