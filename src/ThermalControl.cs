/*
 * Switches a thermal colour scheme on shared materials and shows or hides spotter objects,
 * following GlobalScripts flags that Update checks each frame. MaterialStatus records whether
 * thermal colours are applied, so recolouring happens once per change of ThermalEffect.
 * SpotterStatus does the same for AutoSpotr. When a last-bullet flag is raised while thermal is
 * on, Update resets the colours once and calls GameUI. autospotrOff destroys the spotters for
 * good.
 */
using UnityEngine;

public class ThermalControl : MonoBehaviour
{
    public Material[] materialEnemy;
    public Material[] Things;
    private bool MaterialStatus;
    private bool lastStatus;
    public GameObject[] AutoSpotr;
    private bool SpotterStatus;
    private bool spottersDestroyed;

    void Start()
    {
        // These Material assets are shared, so recolouring them changes every renderer that uses
        // them.
        foreach (Material mat in materialEnemy)
        {
            mat.color = Color.white;
        }
        foreach (Material mat in Things)
        {
            mat.color = Color.white;
        }
    }
    public void autospotrOff()
    {
        // With the flag set, Update no longer takes its first two spotter branches.
        spottersDestroyed = true;
        foreach (GameObject spot in AutoSpotr)
        {
            Destroy(spot);
        }
        // The destroyed spotters leave the list, so Update's loops no longer touch them.
        AutoSpotr = new GameObject[0];

    }
    void Update()
    {
        if (GlobalScripts.enemyLastBullet || GlobalScripts.PlayerLastBullet)
        {
            // lastStatus is never cleared, so this reset and the GameUI call happen at most once
            // per instance.
            if (MaterialStatus && !lastStatus)
            {
                lastStatus = true;

                foreach (Material mat in Things)
                {
                    mat.color = Color.white;
                }
                foreach (Material mat in materialEnemy)
                {
                    mat.color = Color.white;
                }
                if (GlobalScripts.AutoSpotr && MaterialStatus)
                {

                    foreach (GameObject spot in AutoSpotr)
                    {
                        spot.SetActive(false);
                    }

                }
                GameObject.Find("GameManagerScripts/GameUIManager").GetComponent<GameUI>().ThermalEffectControl();
                // Returning skips the spotter and thermal checks for this frame. From the next
                // frame they run again with MaterialStatus still true.
                return;
            }

        }
        Debug.Log(SpotterStatus + " status " + GlobalScripts.AutoSpotr);
        if (GlobalScripts.AutoSpotr && SpotterStatus == false && !spottersDestroyed)
        {
            SpotterStatus = true;
            foreach (GameObject spot in AutoSpotr)
            {
                spot.SetActive(true);
            }

        }
        else if (GlobalScripts.AutoSpotr == false && SpotterStatus == true && !spottersDestroyed)
        {

            foreach (GameObject spot in AutoSpotr)
            {
                spot.SetActive(false);
            }
            SpotterStatus = false;
        }
        else if (GlobalScripts.AutoSpotr && SpotterStatus && spottersDestroyed)
        {
            foreach (GameObject spot in AutoSpotr)
            {
                spot.SetActive(false);
            }
            SpotterStatus = true;

        }
        // Enemies turn red and other things green; white is the neutral colour everywhere else.
        if (GlobalScripts.ThermalEffect && MaterialStatus == false)
        {
            foreach (Material mat in materialEnemy)
            {
                mat.color = Color.red;
            }
            foreach (Material mat in Things)
            {
                mat.color = Color.green;
            }
            MaterialStatus = true;

        }
        else if (GlobalScripts.ThermalEffect == false && MaterialStatus == true)
        {
            foreach (Material mat in materialEnemy)
            {
                mat.color = Color.white;
            }
            foreach (Material mat in Things)
            {
                mat.color = Color.white;
            }
            MaterialStatus = false;

        }
    }
    void OnDestroy()
    {
        // Colours are reset on destroy only when LevelTargetCount is exactly 1.
        if (GlobalScripts.LevelTargetCount == 1)
        {
            foreach (Material mat in materialEnemy)
            {
                mat.color = Color.white;
            }
            foreach (Material mat in Things)
            {
                mat.color = Color.white;
            }
        }
    }
}
