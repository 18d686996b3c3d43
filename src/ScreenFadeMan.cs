/*
 * Fades a full-screen black image; Start registers the static Instance and fades from black to
 * clear. Alpha moves by the frame time each frame, so a fade from 1 to 0 takes about one second.
 * The image object is switched on before darkening and off once clear.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class ScreenFadeMan : MonoBehaviour
{
    public static ScreenFadeMan Instance;

    [SerializeField] GameObject blackImageObj;
    Image blackImage;
    void Start()
    {
        Instance = this;
        blackImage = blackImageObj.GetComponent<Image>();
        StartCoroutine(FadeOut());
    }

    public IEnumerator FadeIn()
    {
        blackImageObj.SetActive(true);
        while (blackImage.color.a < 1)
        {
            Color color = blackImage.color;
            color.a += Time.deltaTime;
            blackImage.color = color;
            yield return null;
        }
    }

    public IEnumerator FadeOut()
    {
        while (blackImage.color.a > 0)
        {
            Color color = blackImage.color;
            color.a -= Time.deltaTime;
            blackImage.color = color;
            yield return null;
        }
        blackImageObj.SetActive(false);
    }
}
