/*
 * Drives a Unity main menu with start, level selection and gun selection screens, four weapon
 * categories of two models each, gold and diamond purchase panels, and an exit dialog. Button
 * handlers toggle these panels and the eight weapon models in Guns, and record the choice in
 * GunValue and the static count. Ownership and currency live in PlayerPrefs: a key such as AR1
 * holds 1 once bought, and each purchase subtracts from Gold. GlobalScripts.currIndex selects one
 * of two gun-selection modes, each with its own GunValue numbering and price-tag array, while
 * backValue tracks menu depth so Update can turn Escape into the right step back. Awake loads the
 * ads that Start then shows.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// Indexing in this class needs Guns to hold at least eight models, prices at least three tags and
/// prices1 at least seven, all assigned in the Inspector.
/// </summary>
public class Selectmanage : MonoBehaviour
{
    public AudioSource audio1;
    public AudioClip buttonSound;
    public bool status;
    /// <summary>
    /// True while the exit dialog is open; Update checks it so a second Escape on the start screen
    /// does not reopen the dialog.
    /// </summary>
    public bool adds;
    public GameObject LevelSelection;
    public GameObject panelStart;
    public GameObject panelExit;
    public GameObject BuyGoldPanel;
    public GameObject BuyDiamoadPanel;
    public GameObject BuyPanel;

    public GameObject GunSelection_panal;
    public GameObject SniperRifle_panal;
    public GameObject AssaultRifle_panal;
    public GameObject ShotGun_panal;
    public GameObject MachineGun_panal;
    /// <summary>
    /// Weapon models indexed as SR1 0, SR2 1, AR1 2, AR2 3, SG1 4, SG2 5, MG1 6, MG2 7. Handlers
    /// hide all of them before showing one, so at most one is visible.
    /// </summary>
    public GameObject[] Guns;
    /// <summary>
    /// Category-mode price tags: index 0 for assault rifle, 1 for shotgun, 2 for machine gun. The
    /// sniper category is free and has no tag.
    /// </summary>
    public GameObject[] prices;
    /// <summary>
    /// Detail-mode price tags, indexed by GunValue minus 1. For example, SG2 has GunValue 5 and so
    /// uses prices1[4]. SR1 (GunValue 0) is free and has no tag.
    /// </summary>
    public GameObject[] prices1;
    /// <summary>
    /// Rewritten every frame in Update from the Gold pref, so purchases show up without a separate
    /// refresh call.
    /// </summary>
    public Text Gold;
    public Text Diamonds;
    /// <summary>
    /// Has two numberings. In category mode it is the category, from 0 sniper to 3 machine gun. In
    /// detail mode it is the Guns index, from 0 to 7. The buy methods branch on it, so it must
    /// match the mode that set it.
    /// </summary>
    private int GunValue;
    /// <summary>
    /// Menu depth read by Update on Escape: 0 start screen, 1 level selection, 2 gun selection.
    /// </summary>
    public int backValue;

    /// <summary>
    /// Static, so it keeps its value across scene loads within a session. Start writes it to the
    /// "Gun Pass" pref and uses it to pick which model to show after returning from a mission.
    /// </summary>
    public static int count;
    public bool add;
    /// <summary>
    /// Static flag read in Start; when true, the end-of-game interstitial is shown on entering the
    /// menu.
    /// </summary>
    public static bool isBack;


    /// <summary>
    /// Opens the sniper category. The category's first model, Guns[0], is shown, and the sniper
    /// category button gets the highlight.
    /// </summary>
    public void SniperRifleController()
    {
        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        audio1.PlayOneShot(buttonSound);
        Guns[0].SetActive(true);
        // GameObject.Find only returns active objects, so these four category buttons must be
        // active under Canvas/GunSelection. Each button's first child Image is its highlight, and
        // only the chosen one is turned on.
        GameObject.Find("Canvas/GunSelection/SnipperRifle").transform.GetChild(0).GetComponent<Image>().enabled = true;
        GameObject.Find("Canvas/GunSelection/Asselt Rifles").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Shot Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Machine Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;


        // Detail mode. GunValue and count take the per-weapon number 0. The first sniper has no
        // ownership check, so every detail price tag is hidden.
        if (!GlobalScripts.currIndex)
        {
            GunValue = 0;
            count = 0;
            foreach (GameObject g in prices1)
            {
                g.SetActive(false);
            }
            // Swaps the category list for the sniper detail panel. SelectGuns then handles model
            // choice and the Select/Buy buttons on that panel.
            GunSelection_panal.SetActive(false);
            SniperRifle_panal.SetActive(true);
        }
        else
        {
            // Category mode. The sniper needs no purchase, so Select is enabled and Buy disabled
            // right away, with GunValue 0 and no price tag.
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
            GunValue = 0;
            count = 0;
        }

    }

    /// <summary>
    /// Opens the assault rifle category. Guns[2] (AR1) is the model shown in both modes.
    /// </summary>
    public void AssaultRifleController()
    {
        audio1.PlayOneShot(buttonSound);
        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        Guns[2].SetActive(true);
        GameObject.Find("Canvas/GunSelection/SnipperRifle").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Asselt Rifles").transform.GetChild(0).GetComponent<Image>().enabled = true;
        GameObject.Find("Canvas/GunSelection/Shot Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Machine Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;


        // Detail mode. GunValue 2 matches AR1's index in Guns.
        if (!GlobalScripts.currIndex)
        {
            GunValue = 2;
            count = 2;
            foreach (GameObject g in prices1)
            {
                g.SetActive(false);
            }
            // PlayerPrefs.GetInt returns 0 for a key that was never set, so a rifle that was never
            // bought shows prices1[1] (GunValue 2 minus 1).
            if (PlayerPrefs.GetInt("AR1") == 0)
            {
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
                prices1[1].SetActive(true);
            }
            GunSelection_panal.SetActive(false);
            AssaultRifle_panal.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("AR1") == 1)
        {
            // Category mode, rifle already owned. GunValue 1 is the category number that
            // BuyGunFirstIpa branches on.
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            count = 1;
            GunValue = 1;
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
        }
        else
        {
            // Category mode, not owned. Buy replaces Select and prices[0] shows the cost. Only
            // GunValue changes here, so count keeps whatever value it had before.
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = true;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = true;
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            GunValue = 1;
            prices[0].SetActive(true);
        }
    }

    /// <summary>
    /// Opens the shotgun category with Guns[4] (SG1) shown.
    /// </summary>
    public void ShotGunController()
    {
        audio1.PlayOneShot(buttonSound);
        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        Guns[4].SetActive(true);
        GameObject.Find("Canvas/GunSelection/SnipperRifle").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Asselt Rifles").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Shot Gun").transform.GetChild(0).GetComponent<Image>().enabled = true;
        GameObject.Find("Canvas/GunSelection/Machine Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;


        // Detail mode. GunValue and count take 4, SG1's index in Guns.
        if (!GlobalScripts.currIndex)
        {
            GunValue = 4;
            count = 4;
            foreach (GameObject g in prices1)
            {
                g.SetActive(false);
            }
            // A shotgun that was never bought shows prices1[3] (4 minus 1). All category price
            // tags are hidden as well.
            if (PlayerPrefs.GetInt("SG1") == 0)
            {
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
                prices1[3].SetActive(true);
            }
            GunSelection_panal.SetActive(false);
            ShotGun_panal.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("SG1") == 1)
        {
            // Category mode, owned. Category number 2 goes into both count and GunValue.
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
            count = 2;
            GunValue = 2;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
        }
        else
        {
            // Category mode, not owned. Shows Buy and prices[1], and sets GunValue 2 so
            // BuyGunFirstIpa charges the shotgun price.
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = true;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = true;
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            GunValue = 2;
            prices[1].SetActive(true);
        }
    }

    /// <summary>
    /// Opens the machine gun category with Guns[6] (MG1) shown.
    /// </summary>
    public void MachineGunController()
    {
        audio1.PlayOneShot(buttonSound);
        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        Guns[6].SetActive(true);
        GameObject.Find("Canvas/GunSelection/SnipperRifle").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Asselt Rifles").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Shot Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Machine Gun").transform.GetChild(0).GetComponent<Image>().enabled = true;


        // Detail mode. GunValue and count take 6, MG1's index in Guns.
        if (!GlobalScripts.currIndex)
        {
            GunValue = 6;
            count = 6;
            foreach (GameObject g in prices1)
            {
                g.SetActive(false);
            }
            // When MG1 was never bought, prices1[5] (6 minus 1) is shown.
            if (PlayerPrefs.GetInt("MG1") == 0)
            {
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
                prices1[5].SetActive(true);
            }
            GunSelection_panal.SetActive(false);
            MachineGun_panal.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("MG1") == 1)
        {
            // Category mode, owned. Category number 3 goes into count and GunValue.
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
            count = 3;
            GunValue = 3;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
        }
        else
        {
            // Category mode, not owned. Shows Buy and prices[2]. GunValue 3 selects the machine
            // gun branch of BuyGunFirstIpa.
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = true;
            GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = true;
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            prices[2].SetActive(true);
            GunValue = 3;
        }
    }
    /// <summary>
    /// Leaves any category detail panel and returns to the category list.
    /// </summary>
    public void BackButtonGunSelection()
    {
        audio1.PlayOneShot(buttonSound);
        // Moves the "Tik" mark back to the first model on all four detail panels, so the next
        // visit starts on model one, as the controllers show it.
        SniperRifle_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = true;
        SniperRifle_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = false;
        AssaultRifle_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = true;
        AssaultRifle_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = false;
        ShotGun_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = true;
        ShotGun_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = false;
        MachineGun_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = true;
        MachineGun_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = false;


        // Activates the list and deactivates all four detail panels, whichever one was open.
        GunSelection_panal.SetActive(true);
        MachineGun_panal.SetActive(false);
        ShotGun_panal.SetActive(false);
        AssaultRifle_panal.SetActive(false);
        SniperRifle_panal.SetActive(false);
    }

    /// <summary>
    /// Buy handler for category mode. It charges gold for the category in GunValue and sets that
    /// category's first-model pref to 1.
    /// </summary>
    public void BuyGunFirstIpa()
    {
        audio1.PlayOneShot(buttonSound);
        // In detail mode GunValue uses the per-weapon numbering, so the purchase is handed to
        // BuyGunSecondIpa, which plays the click itself as well.
        if (!GlobalScripts.currIndex)
        {
            BuyGunSecondIpa();
            return;
        }

        // GunValue 0 (sniper) has no branch, so nothing is charged for it. GunValue 1 costs 700
        // gold and sets AR1.
        if (GunValue == 1)
        {
            // With too little gold nothing changes. For example, Gold 650 is below 700, so the
            // pref, the buttons and the tags stay as they were.
            if (PlayerPrefs.GetInt("Gold") >= 700)
            {
                // Reads Gold again and writes it back lowered. For example, Gold 1000 becomes 300.
                // Update shows the new value on the next frame.
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 700);
                PlayerPrefs.SetInt("AR1", 1);
                count = 1;
                GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
            }
        }
        else if (GunValue == 2)
        {
            // Category 2 costs 800 gold and sets SG1. For example, Gold 750 fails the check and
            // nothing happens.
            if (PlayerPrefs.GetInt("Gold") >= 800)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 800);
                PlayerPrefs.SetInt("SG1", 1);
                GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                count = 2;
                GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
            }
        }
        else if (GunValue == 3)
        {
            // Category 3 costs 1000 gold and sets MG1. Afterwards Select replaces Buy and all
            // category price tags are hidden.
            if (PlayerPrefs.GetInt("Gold") >= 1000)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 1000);
                PlayerPrefs.SetInt("MG1", 1);
                GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                count = 3;
                GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
            }
        }

    }
    /// <summary>
    /// Buy handler for detail mode. GunValue is the Guns index; each branch checks one gold price,
    /// sets that model's ownership pref, records count, and swaps Buy for Select on the matching
    /// category detail panel.
    /// </summary>
    public void BuyGunSecondIpa()
    {
        audio1.PlayOneShot(buttonSound);

        // GunValue 0 (SR1) has no branch, since it is never sold. GunValue 2 costs 300 gold and
        // sets AR1.
        if (GunValue == 2)
        {
            if (PlayerPrefs.GetInt("Gold") >= 300)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 300);
                PlayerPrefs.SetInt("AR1", 1);
                count = 2;
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
                // Both tag arrays are cleared after a successful purchase, since the model no
                // longer needs a price.
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
                foreach (GameObject p1 in prices1)
                {
                    p1.SetActive(false);
                }
            }
        }
        else if (GunValue == 1)
        {
            // GunValue 1 costs 400 gold and sets SR2. For example, Gold 450 leaves 50.
            if (PlayerPrefs.GetInt("Gold") >= 400)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 400);
                PlayerPrefs.SetInt("SR2", 1);
                count = 1;
                SniperRifle_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                SniperRifle_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                SniperRifle_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                SniperRifle_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
                foreach (GameObject p1 in prices1)
                {
                    p1.SetActive(false);
                }
            }
        }
        else if (GunValue == 3)
        {
            // GunValue 3 costs 1450 gold and sets AR2. For example, Gold 1400 fails the check and
            // nothing changes.
            if (PlayerPrefs.GetInt("Gold") >= 1450)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 1450);
                PlayerPrefs.SetInt("AR2", 1);
                count = 3;
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
                foreach (GameObject p1 in prices1)
                {
                    p1.SetActive(false);
                }
            }
        }
        else if (GunValue == 4)
        {
            // GunValue 4 costs 400 gold and sets SG1.
            if (PlayerPrefs.GetInt("Gold") >= 400)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 400);
                PlayerPrefs.SetInt("SG1", 1);
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
                count = 4;
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
                foreach (GameObject p1 in prices1)
                {
                    p1.SetActive(false);
                }
            }
        }
        else if (GunValue == 5)
        {
            // GunValue 5 costs 1200 gold and sets SG2.
            if (PlayerPrefs.GetInt("Gold") >= 1200)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 1200);
                PlayerPrefs.SetInt("SG2", 1);
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
                count = 5;
                foreach (GameObject p1 in prices1)
                {
                    p1.SetActive(false);
                }
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
            }
        }
        else if (GunValue == 6)
        {
            // GunValue 6 costs 500 gold and sets MG1.
            if (PlayerPrefs.GetInt("Gold") >= 500)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 500);
                PlayerPrefs.SetInt("MG1", 1);
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
                count = 6;
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
                foreach (GameObject p1 in prices1)
                {
                    p1.SetActive(false);
                }
            }
        }
        else if (GunValue == 7)
        {
            // GunValue 7 costs 800 gold and sets MG2. Any GunValue above 7 matches no branch, so
            // only the click sound plays.
            if (PlayerPrefs.GetInt("Gold") >= 800)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 800);
                PlayerPrefs.SetInt("MG2", 1);
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
                count = 7;
                foreach (GameObject p in prices)
                {
                    p.SetActive(false);
                }
                foreach (GameObject p1 in prices1)
                {
                    p1.SetActive(false);
                }
            }
        }

    }


    public void BuyGuns(string GunName)
    {

    }
    /// <summary>
    /// Picks one model inside a detail panel, by the key passed from the button: SR1, SR2, AR1,
    /// AR2, SG1, SG2, MG1 or MG2. Each branch shows Guns[GunValue], sets count to match, and checks
    /// the model's pref to decide between Select and Buy. It then moves the "Tik" mark to Gun1 or
    /// Gun2. A key that matches no branch only plays the sound.
    /// </summary>
    public void SelectGuns(string GunName)
    {
        audio1.PlayOneShot(buttonSound);
        // SR1 needs no ownership check, so Select is always enabled and no price tag is shown.
        if (GunName == "SR1")
        {
            foreach (GameObject g in Guns)
            {
                g.SetActive(false);
            }
            foreach (GameObject p1 in prices1)
            {
                p1.SetActive(false);
            }
            Guns[0].SetActive(true);
            SniperRifle_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
            SniperRifle_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
            SniperRifle_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
            SniperRifle_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
            SniperRifle_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = true;
            SniperRifle_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = false;
            GunValue = 0;
            // count follows GunValue so that, after a mission, Start can show Guns[count] for the
            // last selected model.
            count = GunValue;
        }
        else if (GunName == "SR2")
        {
            // SR2 uses index 1, both in Guns and as its ownership key.
            foreach (GameObject g in Guns)
            {
                g.SetActive(false);
            }
            GunValue = 1;
            count = GunValue;
            Guns[1].SetActive(true);
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            foreach (GameObject p1 in prices1)
            {
                p1.SetActive(false);
            }
            // A missing SR2 pref reads as 0, which means not bought. In that case prices1[0] (1
            // minus 1) appears and Buy replaces Select.
            if (PlayerPrefs.GetInt("SR2") == 0)
            {
                foreach (GameObject p in prices1)
                {
                    p.SetActive(false);
                }
                prices1[0].SetActive(true);
                SniperRifle_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
                SniperRifle_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
                SniperRifle_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = true;
                SniperRifle_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = true;
            }
            else
            {
                SniperRifle_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                SniperRifle_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                SniperRifle_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                SniperRifle_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
            }
            // The mark moves to the second slot, since SR2 is the second model in the sniper
            // panel.
            SniperRifle_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = false;
            SniperRifle_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = true;
        }
        else if (GunName == "AR1")
        {
            // AR1 uses Guns index 2, and its unbought tag is prices1[1].
            foreach (GameObject g in Guns)
            {
                g.SetActive(false);
            }
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            foreach (GameObject p1 in prices1)
            {
                p1.SetActive(false);
            }
            GunValue = 2;
            count = GunValue;
            Guns[2].SetActive(true);
            // The pref decides the buttons: 0 shows Buy with the tag, and any other value shows
            // Select.
            if (PlayerPrefs.GetInt("AR1") == 0)
            {
                foreach (GameObject p in prices1)
                {
                    p.SetActive(false);
                }
                prices1[1].SetActive(true);
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = true;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = true;
            }
            else
            {
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
            }
            AssaultRifle_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = true;
            AssaultRifle_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = false;
        }
        else if (GunName == "AR2")
        {
            // AR2 uses Guns index 3, and its unbought tag is prices1[2]. The mark goes to Gun2.
            foreach (GameObject g in Guns)
            {
                g.SetActive(false);
            }
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            foreach (GameObject p1 in prices1)
            {
                p1.SetActive(false);
            }
            GunValue = 3;
            count = GunValue;
            Guns[3].SetActive(true);
            if (PlayerPrefs.GetInt("AR2") == 0)
            {
                foreach (GameObject p in prices1)
                {
                    p.SetActive(false);
                }
                prices1[2].SetActive(true);
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = true;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = true;
            }
            else
            {
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                AssaultRifle_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                AssaultRifle_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
            }
            AssaultRifle_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = false;
            AssaultRifle_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = true;
        }
        else if (GunName == "SG1")
        {
            // SG1 uses Guns index 4, and its unbought tag is prices1[3]. The mark goes to Gun1.
            foreach (GameObject g in Guns)
            {
                g.SetActive(false);
            }
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            foreach (GameObject p1 in prices1)
            {
                p1.SetActive(false);
            }
            GunValue = 4;
            count = GunValue;
            Guns[4].SetActive(true);
            if (PlayerPrefs.GetInt("SG1") == 0)
            {
                foreach (GameObject p in prices1)
                {
                    p.SetActive(false);
                }
                prices1[3].SetActive(true);
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = true;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = true;
            }
            else
            {
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
            }
            ShotGun_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = true;
            ShotGun_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = false;
        }
        else if (GunName == "SG2")
        {
            // SG2 uses Guns index 5, and its unbought tag is prices1[4]. The mark goes to Gun2.
            foreach (GameObject g in Guns)
            {
                g.SetActive(false);
            }
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            foreach (GameObject p1 in prices1)
            {
                p1.SetActive(false);
            }
            GunValue = 5;
            Guns[5].SetActive(true);
            count = GunValue;
            if (PlayerPrefs.GetInt("SG2") == 0)
            {
                foreach (GameObject p in prices1)
                {
                    p.SetActive(false);
                }
                prices1[4].SetActive(true);
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = true;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = true;
            }
            else
            {
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                ShotGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                ShotGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
            }
            ShotGun_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = false;
            ShotGun_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = true;
        }
        else if (GunName == "MG1")
        {
            // MG1 uses Guns index 6, and its unbought tag is prices1[5]. The mark goes to Gun1.
            foreach (GameObject g in Guns)
            {
                g.SetActive(false);
            }
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            foreach (GameObject p1 in prices1)
            {
                p1.SetActive(false);
            }
            GunValue = 6;
            Guns[6].SetActive(true);
            count = GunValue;
            if (PlayerPrefs.GetInt("MG1") == 0)
            {
                foreach (GameObject p in prices1)
                {
                    p.SetActive(false);
                }
                prices1[5].SetActive(true);
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = true;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = true;
            }
            else
            {
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
            }
            MachineGun_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = true;
            MachineGun_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = false;
        }
        else if (GunName == "MG2")
        {
            // MG2 uses Guns index 7, the last entry Guns must hold, and its unbought tag is
            // prices1[6].
            foreach (GameObject g in Guns)
            {
                g.SetActive(false);
            }
            foreach (GameObject p in prices)
            {
                p.SetActive(false);
            }
            foreach (GameObject p1 in prices1)
            {
                p1.SetActive(false);
            }
            GunValue = 7;
            count = GunValue;
            Guns[7].SetActive(true);
            if (PlayerPrefs.GetInt("MG2") == 0)
            {
                foreach (GameObject p in prices1)
                {
                    p.SetActive(false);
                }
                prices1[6].SetActive(true);
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = true;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = true;
            }
            else
            {
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
                MachineGun_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
                MachineGun_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
            }
            MachineGun_panal.transform.FindChild("Gun1").FindChild("Tik").GetComponent<Image>().enabled = false;
            MachineGun_panal.transform.FindChild("Gun2").FindChild("Tik").GetComponent<Image>().enabled = true;
        }
    }

    /// <summary>
    /// Runs before Start, so the interstitials loaded here can be shown there.
    /// </summary>
    void Awake()
    {
        // Wraps level progress back to the start at 10. For example, a stored 10 becomes 0, while
        // 9 is kept.
        if (PlayerPrefs.GetInt("level_num") >= 10)
        {
            PlayerPrefs.SetInt("level_num", 0);
        }
        // The current level index starts at the stored progress, so by default the menu points at
        // the furthest unlocked level.
        GlobalScripts.CurrLevelIndex = PlayerPrefs.GetInt("level_num");

        // One-time starter grant. A missing isGold reads as 0, so the first run adds 50 gold and
        // 10 diamonds and then sets the flag so this never repeats.
        if (PlayerPrefs.GetInt("isGold") == 0)
        {
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 50);
            PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") + 10);
            PlayerPrefs.SetInt("isGold", 1);
        }
        panelStart.SetActive(true);
        // Forces category mode each time this component wakes. The detail-mode branches elsewhere
        // in this class run only when currIndex is false.
        GlobalScripts.currIndex = true;
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnExit);
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
        Debug.Log(PlayerPrefs.GetInt("level_num"));
    }
    /// <summary>
    /// Resets the menu visuals, then restores state carried over from a previous scene through
    /// static fields and GlobalScripts flags.
    /// </summary>
    void Start()
    {
        // Starts with no model and no category price tag visible. Later branches then show one
        // model.
        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        foreach (GameObject p in prices)
        {
            p.SetActive(false);
        }
        // In detail mode the category panel's Select button is disabled until a weapon is chosen.
        if (!GlobalScripts.currIndex)
        {
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = false;
            GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = false;
        }
        add = false;
        // Restores sound when the global setting is on. When it is off, the listener is left as it
        // was.
        if (GlobalScripts.soundBool)
        {
            AudioListener.volume = 1;
            AudioListener.pause = false;
        }
        backValue = 0;
        // Stores the static count so the chosen weapon index is kept in PlayerPrefs.
        PlayerPrefs.SetInt("Gun Pass", count);
        // Returning from a mission: backValue 1 puts Escape into level-selection mode. The flag is
        // reset so this runs only once, and the model at count is shown. Every model was already
        // hidden by the first loop.
        if (GlobalScripts.BackValueMissionStatement == 1)
        {
            backValue = 1;
            GlobalScripts.BackValueMissionStatement = 0;
            for (int i = 0; i < 4; i++)
            {
                Guns[i].SetActive(false);
            }
            Guns[count].SetActive(true);
        }
        // A pending "next" request skips the start screen and opens gun selection directly. The
        // flag is then cleared.
        if (GlobalScripts.NextValu == 1)
        {
            Play_Button();
            GlobalScripts.NextValu = 0;
        }
        // The end-of-game interstitial loaded in Awake is shown only when isBack is set. The
        // banner is shown on every start.
        if (isBack)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
        MoPubAds.showBanner();
    }

    /// <summary>
    /// Handles the Android back key and refreshes the currency labels every frame.
    /// </summary>
    void Update()
    {
        // Escape goes up one menu level, based on backValue: 0 opens the exit dialog, 1 returns to
        // the start screen, 2 returns to level selection.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // While the exit dialog is open, adds is true, so Escape on the start screen does
            // nothing until the dialog closes.
            if (!adds && backValue == 0)
            {
                Exit_Button();
            }
            else if (backValue == 1)
            {
                // Level selection back to start. backValue drops to 0, so the next Escape opens
                // the exit dialog.
                LevelSelection.SetActive(false);
                panelStart.SetActive(true);
                backValue = 0;
                add = false;
            }
            else if (backValue == 2)
            {
                // Gun selection back to level selection. backValue becomes 1, matching
                // Back_ButtonGunSelection.
                GunSelection_panal.SetActive(false);
                LevelSelection.SetActive(true);
                backValue = 1;
            }
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 1000);
            PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") + 1000);
        }
        // Reading the prefs every frame keeps the labels current after purchases or the one-time
        // grant, with no extra calls.
        Gold.text = PlayerPrefs.GetInt("Gold").ToString();
        Diamonds.text = PlayerPrefs.GetInt("Diamond").ToString();
    }
    /// <summary>
    /// Level button handler. The button's name must be the level number, counted from 1. A locked
    /// level is ignored; an unlocked one opens gun selection.
    /// </summary>
    public void levelselect(UIButton uibutton)
    {
        // Convert.ToInt32 throws FormatException when a button name is not a number.
        int i = Convert.ToInt32(uibutton.name);

        // Level 1 is always open. Level i needs stored progress of at least i minus 1. For
        // example, with progress 2, button "3" passes (2 is not less than 2) but button "4"
        // returns early (2 is less than 3).
        if (i != 1)
        {
            if (PlayerPrefs.GetInt("level_num") < i - 1)
            {
                return;
            }
        }
        // Stores a zero-based index. For example, button "3" gives CurrLevelIndex 2.
        GlobalScripts.CurrLevelIndex = i - 1;

        Debug.Log("lvl no   " + GlobalScripts.CurrLevelIndex);
        // Marks the gun selection depth so Escape returns to level selection.
        backValue = 2;
        GunSelection_panal.SetActive(true);
        LevelSelection.SetActive(false);
    }
    /// <summary>
    /// Opens gun selection from level selection without changing the current level index, and sets
    /// the same depth as levelselect.
    /// </summary>
    public void GunSel()
    {
        audio1.PlayOneShot(buttonSound);
        backValue = 2;
        GunSelection_panal.SetActive(true);
        LevelSelection.SetActive(false);
    }

    public void Level_Start()
    {
        audio1.PlayOneShot(buttonSound);
        // Loads the scene at build index 1, the loading scene, which then loads the mission.
        Application.LoadLevel(1);
    }
    /// <summary>
    /// Returns from gun selection to level selection, as Escape does, then sets backValue to 1 so
    /// Escape next returns to the start panel.
    /// </summary>
    public void Back_ButtonGunSelection()
    {
        audio1.PlayOneShot(buttonSound);
        GunSelection_panal.SetActive(false);
        LevelSelection.SetActive(true);
        backValue = 1;
    }

    /// <summary>
    /// Hides gun selection before the scene load in Level_Start, so the panel is not left on screen
    /// while the next scene loads.
    /// </summary>
    public void Continue_Button()
    {
        GunSelection_panal.SetActive(false);
        Level_Start();
    }
    /// <summary>
    /// Closes both currency purchase panels and puts gun selection back in its sniper state: sniper
    /// highlight, Select on, Buy off, no price tags, GunValue 0 and only Guns[0] visible, as
    /// SniperRifleController does in category mode.
    /// </summary>
    public void BackButtonoNBuy()
    {
        audio1.PlayOneShot(buttonSound);
        BuyGoldPanel.SetActive(false);
        BuyDiamoadPanel.SetActive(false);
        GameObject.Find("Canvas/GunSelection/SnipperRifle").transform.GetChild(0).GetComponent<Image>().enabled = true;
        GameObject.Find("Canvas/GunSelection/Asselt Rifles").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Shot Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Machine Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Image>().enabled = true;
        GunSelection_panal.transform.FindChild("SelectBtn").GetComponent<Button>().enabled = true;
        GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Image>().enabled = false;
        GunSelection_panal.transform.FindChild("Buybutton").GetComponent<Button>().enabled = false;
        foreach (GameObject p in prices)
        {
            p.SetActive(false);
        }
        GunValue = 0;
        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        Guns[0].SetActive(true);
    }
    /// <summary>
    /// Opens the purchase choice panel. All models are hidden so none shows over it, and the sniper
    /// highlight and GunValue 0 are reset.
    /// </summary>
    public void BuyPanels()
    {
        audio1.PlayOneShot(buttonSound);
        BuyPanel.SetActive(true);
        GameObject.Find("Canvas/GunSelection/SnipperRifle").transform.GetChild(0).GetComponent<Image>().enabled = true;
        GameObject.Find("Canvas/GunSelection/Asselt Rifles").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Shot Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Machine Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;
        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        // backValue 0 means Escape now takes the start-screen path in Update, opening the exit
        // dialog.
        backValue = 0;
        GunValue = 0;
    }
    /// <summary>
    /// Closes the purchase choice panel and shows the default model, Guns[0], again.
    /// </summary>
    public void BuyPanelsNo()
    {
        audio1.PlayOneShot(buttonSound);
        BuyPanel.SetActive(false);
        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        Guns[0].SetActive(true);
    }
    /// <summary>
    /// "G" opens the gold panel and "D" the diamond panel; each hides the other two. Any other
    /// string only plays the click.
    /// </summary>
    public void BuyButton(string name)
    {
        audio1.PlayOneShot(buttonSound);
        if (name == "G")
        {
            BuyGoldPanel.SetActive(true);
            BuyPanel.SetActive(false);
            BuyDiamoadPanel.SetActive(false);
        }
        else if (name == "D")
        {
            BuyGoldPanel.SetActive(false);
            BuyPanel.SetActive(false);
            BuyDiamoadPanel.SetActive(true);
        }

    }
    /// <summary>
    /// Returns to the start screen from gun selection. It resets the category highlight to sniper,
    /// hides all models, and clears backValue and GunValue so the next visit starts fresh.
    /// </summary>
    public void Back_Button()
    {
        audio1.PlayOneShot(buttonSound);
        panelStart.SetActive(true);
        GameObject.Find("Canvas/GunSelection/SnipperRifle").transform.GetChild(0).GetComponent<Image>().enabled = true;
        GameObject.Find("Canvas/GunSelection/Asselt Rifles").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Shot Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GameObject.Find("Canvas/GunSelection/Machine Gun").transform.GetChild(0).GetComponent<Image>().enabled = false;
        GunSelection_panal.SetActive(false);
        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        backValue = 0;
        GunValue = 0;
        add = false;
    }
    /// <summary>
    /// Opens gun selection from the start screen with the first sniper model shown. backValue is
    /// left unchanged.
    /// </summary>
    public void Play_Button()
    {
        audio1.PlayOneShot(buttonSound);
        panelStart.SetActive(false);
        GunSelection_panal.SetActive(true);
        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        Guns[0].SetActive(true);
    }
    /// <summary>
    /// Opens the exit confirmation and hides the models so they do not cover it. Setting adds
    /// blocks Update from reopening the dialog, and the exit interstitial loaded in Awake is shown.
    /// </summary>
    public void Exit_Button()
    {
        audio1.PlayOneShot(buttonSound);
        panelExit.SetActive(true);

        foreach (GameObject g in Guns)
        {
            g.SetActive(false);
        }
        adds = true;
        MoPubAds.showAd(MoPubAds._interstitialOnExit);
    }
    public void Really_Exit()
    {
        adds = false;

        // Application.Quit has no effect in the Unity editor; in a built player it closes the
        // application.
        Application.Quit();
    }
    /// <summary>
    /// Closes the exit dialog without quitting and clears adds, so Escape works again.
    /// </summary>
    public void Really_Exit_No()
    {
        panelExit.SetActive(false);
        if (GunSelection_panal.activeSelf)
        {
            // Only when gun selection is showing, a model is restored. In category mode GunValue
            // times 2 gives the category's first model: for example, shotgun category 2 gives
            // Guns[4].
            Guns[GunValue * 2].SetActive(true);
        }
        adds = false;
    }
    /// <summary>
    /// Opens an external store page through Application.OpenURL after the click sound.
    /// </summary>
    public void More_Button()
    {
        audio1.PlayOneShot(buttonSound);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }
    /// <summary>
    /// Opens this game's store page through Application.OpenURL after the click sound.
    /// </summary>
    public void Rate_Button()
    {
        audio1.PlayOneShot(buttonSound);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shootergame");
    }
}
