/*
 * Swaps the textures of the Hallway, Level, Out and Floor1 objects as rooms are completed. It also
 * publishes the room count in g_nbRoomAchieved for the StreamTextures scripts to read. Start must
 * run before switchTextures, since it looks up the scene objects by name and loads the replacement
 * textures from Resources. Count 1 applies the second texture set, count 2 the third, and count 3
 * changes only the floor.
 */
using UnityEngine;

public class SwitchTextures : MonoBehaviour
{
    GameObject hallway1;
    GameObject hallway2;
    GameObject hallway3;

    GameObject floor1;
    GameObject level1;
    GameObject level2;
    GameObject level3;

    GameObject out1;
    GameObject out2;
    GameObject out3;



    Texture texHallway12;
    Texture texHallway13;

    Texture texFloor2;
    Texture texFloor3;
    Texture texFloor4;

    Texture texLevel2;
    Texture texLevel3;

    Texture texOut2;
    Texture texOut3;

    /// <summary>
    /// Shared with StreamTextures, StreamTexturesFloor2 and StreamTexturesFloor3, which choose
    /// their frame arrays from it. It is 0 until the first call.
    /// </summary>
    public static int g_nbRoomAchieved;



    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns null when no active object has the name, and the null checks in
        // switchTextures then skip that object.
        hallway1 = GameObject.Find("Hallway1");
        hallway2 = GameObject.Find("Hallway2");
        hallway3 = GameObject.Find("Hallway3");


        floor1 = GameObject.Find("Floor1");
        level1 = GameObject.Find("Level1");
        level2 = GameObject.Find("Level2");
        level3 = GameObject.Find("Level3");


        out1 = GameObject.Find("Out1");
        out2 = GameObject.Find("Out2");
        out3 = GameObject.Find("Out3");


        // Resources.Load gives null for a missing asset, and the as cast gives null for anything
        // that is not a texture. A wrong name therefore sets no texture later rather than failing
        // here.
        texHallway12 = Resources.Load("Hallway1_2") as Texture;
        texHallway13 = Resources.Load("Hallway1_3") as Texture;

        texFloor2 = Resources.Load("Floor1_2") as Texture;
        texFloor3 = Resources.Load("Floor1_3") as Texture;
        texFloor4 = Resources.Load("Floor1_4") as Texture;

        texLevel2 = Resources.Load("Level123_2") as Texture;
        texLevel3 = Resources.Load("Level123_3") as Texture;

        texOut2 = Resources.Load("Out2") as Texture;
        texOut3 = Resources.Load("Out3") as Texture;
    }

    void switchTextures(int nbRoomAchieved)
    {
        // Stored first and for every value, so counts with no branch below still change what the
        // StreamTextures scripts show.
        g_nbRoomAchieved = nbRoomAchieved;
        if (nbRoomAchieved == 1)
        {
            if (hallway1)
            {
                hallway1.renderer.material.mainTexture = texHallway12;
            }
            if (level1)
            {
                level1.renderer.material.mainTexture = texLevel2;
            }
            if (out1)
            {
                out1.renderer.material.mainTexture = texOut2;
            }

            if (hallway2)
            {
                hallway2.renderer.material.mainTexture = texHallway12;
            }
            if (level2)
            {
                level2.renderer.material.mainTexture = texLevel2;
            }
            if (out2)
            {
                out2.renderer.material.mainTexture = texOut2;
            }

            if (hallway3)
            {
                hallway3.renderer.material.mainTexture = texHallway12;
            }
            if (level3)
            {
                level3.renderer.material.mainTexture = texLevel2;
            }
            if (out3)
            {
                out3.renderer.material.mainTexture = texOut2;
            }


            // Unlike the other objects, floor1 is used without a check, so the scene must contain
            // an active Floor1.
            floor1.renderer.material.mainTexture = texFloor2;
        }
        if (nbRoomAchieved == 2)
        {
            if (hallway1)
            {
                hallway1.renderer.material.mainTexture = texHallway13;
            }
            if (level1)
            {
                level1.renderer.material.mainTexture = texLevel3;
            }
            if (out1)
            {
                out1.renderer.material.mainTexture = texOut3;
            }

            if (hallway2)
            {
                hallway2.renderer.material.mainTexture = texHallway13;
            }
            if (level2)
            {
                level2.renderer.material.mainTexture = texLevel3;
            }
            if (out2)
            {
                out2.renderer.material.mainTexture = texOut3;
            }

            if (hallway3)
            {
                hallway3.renderer.material.mainTexture = texHallway13;
            }
            if (level3)
            {
                level3.renderer.material.mainTexture = texLevel3;
            }
            if (out3)
            {
                out3.renderer.material.mainTexture = texOut3;
            }


            floor1.renderer.material.mainTexture = texFloor3;
        }
        // Count 3 leaves the hallway, level and Out textures untouched and only gives floor1 its
        // fourth texture.
        if (nbRoomAchieved == 3)
        {
            floor1.renderer.material.mainTexture = texFloor4;
        }
    }
}
