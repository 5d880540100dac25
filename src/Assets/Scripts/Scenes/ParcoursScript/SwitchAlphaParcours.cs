/*
 * Fades the material in over timeIncrease seconds and out over timeDecrease seconds, looping
 * forever. The two flags pick the active phase, and tI and tD time it.
 */
using UnityEngine;

public class SwitchAlphaParcours : MonoBehaviour
{
    private float tI;
    private float tD;
    public float timeIncrease = 0.5f;
    public float timeDecrease = 2.0f;
    bool isDecreaseAlpha = false;
    bool isIncreaseAlpha = true;
    // Use this for initialization
    void Start()
    {
        tI = 0.0f;
        tD = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (isIncreaseAlpha)
        {
            if (tI < timeIncrease)
            {
                tI += Time.deltaTime;
                Color color = renderer.material.color;
                // Time is added before the alpha is computed, so the first faded-in frame is
                // already above 0.
                color.a = tI / timeIncrease;
                renderer.material.color = color;
            }
            else
            {
                // The decrease block below is a separate if, so it starts in this same Update.
                tI = 0.0f;
                isIncreaseAlpha = false;
                isDecreaseAlpha = true;

            }
        }
        if (isDecreaseAlpha)
        {
            if (tD < timeDecrease)
            {
                tD += Time.deltaTime;
                Color color = renderer.material.color;
                // With the default 2 seconds, alpha is 0.5 once tD reaches 1 second.
                color.a = 1 - tD / timeDecrease;
                renderer.material.color = color;
            }
            else
            {
                tD = 0.0f;
                isIncreaseAlpha = true;
                isDecreaseAlpha = false;
            }
        }
    }
}
