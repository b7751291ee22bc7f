/*
 * Stores 1 under the Level1_1 key in PlayerPrefs at start; the nested loops only leave worldIndex
 * and levelIndex at worlds and levels, 3 and 48 by default.
 */
using UnityEngine;

public class LockLevel : MonoBehaviour
{
    public static int worlds = 3;
    public static int levels = 48;

    private int worldIndex;
    private int levelIndex;

    void Start(){

        PlayerPrefs.SetInt("Level1_1",1);

        for (int j = 0; j < worlds; j++)
            {
            for (int i = 0; i < levels; i++)
                {

                    worldIndex = j + 1;
                    levelIndex = i + 1;

                }
            }

        }

    }
