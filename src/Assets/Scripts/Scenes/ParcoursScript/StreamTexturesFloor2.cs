/*
 * Runs the same flipbook timing as StreamTextures, but shows frames, frames2 or frames3 for room
 * counts 3, 4 and 5. Any other count leaves the texture as it is.
 */
using UnityEngine;

public class StreamTexturesFloor2 : MonoBehaviour
{
    public Texture2D[] frames;
    public Texture2D[] frames2;
    public Texture2D[] frames3;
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
            // Reuses the unwrapped index saved in the last Update, which holds the current frame
            // while time is stopped.
            index = previousValueIndex;
        }
        if (TimeMaster.g_fTimeControl < 0)
        {
            // Steps back one frame per Update, not per second, starting from the wrapped index of
            // the last Update.
            index = index - 1;
        }
        if (TimeMaster.g_fTimeControl == 1)
        {
            index = (int)(Time.time * framesPerSecond);
        }
        previousValueIndex = index;
        // frames must not be empty, since a zero length makes the remainder throw.
        index = index % frames.Length;

        if (index < 0)
        {
            index = frames.Length - 1;
        }
        if (index > frames.Length)
        {
            index = 0;
        }
        if (SwitchTextures.g_nbRoomAchieved == 3)
        {
            renderer.material.mainTexture = frames[index];
        }
        if (SwitchTextures.g_nbRoomAchieved == 4)
        {
            renderer.material.mainTexture = frames2[index];
        }
        if (SwitchTextures.g_nbRoomAchieved == 5)
        {
            renderer.material.mainTexture = frames3[index];
        }
    }
}
