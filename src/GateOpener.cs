/*
 * Opens a two-door gate once each of four element names has been reported through CheckBool. The
 * doors then swing in opposite directions over several frames in a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GateOpener : MonoBehaviour
{
    [SerializeField] GameObject GateDoorLeft;
    [SerializeField] GameObject GateDoorRight;
    bool fire;
    bool air;
    bool water;
    bool earth;
    /// <summary>
    /// Each element counts at most once, so repeating a name does not move the count toward 4.
    /// </summary>
    int elementsChecked = 0;
    public void CheckBool(string element)
    {
        if (element == "fire" && !fire)
        {
            fire = true;
            elementsChecked++;
        }
        if (element == "air" && !air)
        {
            air = true;
            elementsChecked++;
        }
        if (element == "water" && !water)
        {
            water = true;
            elementsChecked++;
        }
        if (element == "earth" && !earth)
        {
            earth = true;
            elementsChecked++;
        }
        if (elementsChecked == 4)
        {
            StartCoroutine(OpenGates());
        }
    }

    IEnumerator OpenGates()
    {
        float rotationSpeed = 20f;
        float angleTurned = 0f;
        // At 20 degrees per second each door turns about 90 degrees in roughly 4.5 seconds.
        while (angleTurned < 90)
        {
            // At 60 frames per second a step is about 20 × 0.0167 ≈ 0.33 degrees, and the final
            // step can carry the total slightly past 90.
            float step = rotationSpeed * Time.deltaTime;
            GateDoorLeft.transform.Rotate(0, -step, 0, Space.Self);
            GateDoorRight.transform.Rotate(0, step, 0, Space.Self);
            angleTurned += step;
            yield return null;
        }
    }
}
