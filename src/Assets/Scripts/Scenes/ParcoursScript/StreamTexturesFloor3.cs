/*
 * Runs the same time-controlled flipbook as StreamTextures, with a single frame array that is
 * shown whatever the room count.
 */
using UnityEngine;

public class StreamTexturesFloor3 : MonoBehaviour
{
    public Texture2D[] frames;
    private int index;
    private int previousValueIndex;
    public float framesPerSecond = 8.0f;


    void Start()
    {

    }


    void Update()
    {
        if (TimeMaster.g_fTimeControl > 0 && TimeMaster.g_fTimeControl != 1)
        {
            index = (int)(Time.time * 6 * framesPerSecond);
        }
        if (TimeMaster.g_fTimeControl == 0)
        {
            index = previousValueIndex;
        }
        if (TimeMaster.g_fTimeControl < 0)
        {
            index = index - 1;
        }
        if (TimeMaster.g_fTimeControl == 1)
        {
            // Normal speed: at 8 fps and Time.time 2.3 the index is 18, which wraps to frame 2 of
            // eight.
            index = (int)(Time.time * framesPerSecond);
        }
        previousValueIndex = index;
        index = index % frames.Length;

        // A negative remainder after stepping back selects the last frame.
        if (index < 0)
        {
            index = frames.Length - 1;
        }
        if (index > frames.Length)
        {
            index = 0;
        }
        renderer.material.mainTexture = frames[index];
    }
}
