/*
 * Turns on the current level's environment objects when the scene starts. CurrLevelIndex counts
 * from 0, so index 3 shows Level4Env and index 9 shows Level10Env. For indices 6 to 8 it also
 * turns off the matching EnvFalse objects, which the scene builds active. Any other index changes
 * nothing.
 */
using UnityEngine;

public class EnvManager : MonoBehaviour
{
    public GameObject[] Level4Env;
    public GameObject[] Level5Env;
    public GameObject[] Level6Env;
    public GameObject[] Level7Env;
    public GameObject[] Level7EnvFalse;
    public GameObject[] Level8Env;
    public GameObject[] Level8EnvFalse;
    public GameObject[] Level9Env;
    public GameObject[] Level9EnvFalse;
    public GameObject[] Level10Env;

    /// <summary>
    /// Start reads GlobalScripts.CurrLevelIndex only once, so the index must be set before this
    /// object starts.
    /// </summary>
    void Start()
    {
        if (GlobalScripts.CurrLevelIndex == 3)
        {
            for (int i = 0; i < Level4Env.Length; i++)
            {
                Level4Env[i].SetActive(true);
            }

        }

        if (GlobalScripts.CurrLevelIndex == 4)
        {
            for (int i = 0; i < Level5Env.Length; i++)
            {
                Level5Env[i].SetActive(true);
            }

        }

        if (GlobalScripts.CurrLevelIndex == 5)
        {
            for (int i = 0; i < Level6Env.Length; i++)
            {
                Level6Env[i].SetActive(true);
            }

        }
        if (GlobalScripts.CurrLevelIndex == 6)
        {
            for (int i = 0; i < Level7Env.Length; i++)
            {
                Level7Env[i].SetActive(true);
            }
            // The level's EnvFalse objects are switched off after its new set is switched on.
            for (int i = 0; i < Level7EnvFalse.Length; i++)
            {
                Level7EnvFalse[i].SetActive(false);
            }
        }
        if (GlobalScripts.CurrLevelIndex == 7)
        {
            for (int i = 0; i < Level8Env.Length; i++)
            {
                Level8Env[i].SetActive(true);
            }
            for (int i = 0; i < Level8EnvFalse.Length; i++)
            {
                Level8EnvFalse[i].SetActive(false);
            }
        }
        if (GlobalScripts.CurrLevelIndex == 8)
        {
            for (int i = 0; i < Level9Env.Length; i++)
            {
                Level9Env[i].SetActive(true);
            }
            for (int i = 0; i < Level9EnvFalse.Length; i++)
            {
                Level9EnvFalse[i].SetActive(false);
            }
        }
        if (GlobalScripts.CurrLevelIndex == 9)
        {
            for (int i = 0; i < Level10Env.Length; i++)
            {
                Level10Env[i].SetActive(true);
            }
            
        }
    }
}
