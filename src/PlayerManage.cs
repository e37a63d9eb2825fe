/*
 * Runs a level's player setup, ammo watch and in-game shop on top of static fields in
 * GlobalScripts and the Gold, Diamond, Auto and Slow keys in PlayerPrefs. At scene start it turns
 * on a player controller, then uses CurrLevelIndex to choose the bullet count, spawn point and
 * mission label. Each frame it refreshes the currency texts and, once bullets run out, starts a
 * delayed fail check that is latched by stat. Shop buttons open panels that pause the game through
 * Time.timeScale = 0. Purchases spend currency and set time back to 1, and bullet purchases clear
 * stat so a later run-out can trigger the check again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerManage : MonoBehaviour
{
    public Button FireButton;
    public Button slowMotionButton;
    public Button AutoSpotrButton;
    public Button ThermalButton;
    public Button slowMotionButtonDumy;
    public Button AutoSpotrButtonDumy;
    public Text TotalGold;
    public Text TotalGoldAuto;
    public Text TotalGoldSlow;
    public Text TotalDiamonds;
    public GameObject BulletInApp;
    public GameObject BulletInAppPanel;
    public GameObject AutoSpotrPanel;
    public GameObject SlowMotionPanel;
    public GameObject Player;
    public GameObject MainCam;
    public GameObject ControlPanel;
    public Text MissionLable;
    private Vector3 level2Pos;
    private Vector3 level3Pos;
    private Vector3 level4Pos;
    private Vector3 level5Pos;
    private Vector3 level6Pos;
    private Vector3 level7Pos;
    private Vector3 level8Pos;
    private Vector3 level9Pos;
    private Vector3 level10Pos;
    public GameObject[] levelPos;
    public GameObject ThermalBtn;
    public GameObject healthBar;
    private bool enemydetct;
    public bool st;
    public bool stat;
    public bool healFlg;
    private Vector3 pos;
    private Vector3 pos3;
    void Awake()
    {


        // When currIndex is false the controller is looked up by the scene object name "Final
        // Player", otherwise the inspector-assigned Player is used; in both cases it is only
        // enabled, never disabled here.
        if (GlobalScripts.currIndex == false)
        {
            GameObject.Find("Final Player").GetComponent<PlayerCntrlr>().enabled = true;
        }
        else
        {
            Player.GetComponent<PlayerCntrlr>().enabled = true;
        }

        MoPubAds.hideBanner();
    }
    public void HealBoxController()
    {
        // Assigns 100 outright instead of adding to the current value, so repeated calls give the
        // same result.
        GlobalScripts.damage_player = 100;
    }
    // Use this for initialization
    void Start()
    {

        // Both bullet shop objects start hidden regardless of their scene state;
        // BulletInAppController opens the panel later.
        BulletInApp.SetActive(false);
        BulletInAppPanel.SetActive(false);

        //Where to spawn the player
        level2Pos = levelPos[0].transform.position;
        // levelPos needs at least nine entries, with levelPos[0] serving CurrLevelIndex 1, because
        // index 0 keeps the scene's own placement; fewer entries throw IndexOutOfRangeException
        // and the rest of Start never runs.
        level3Pos = levelPos[1].transform.position;
        level4Pos = levelPos[2].transform.position;
        level5Pos = levelPos[3].transform.position;
        level6Pos = levelPos[4].transform.position;
        level7Pos = levelPos[5].transform.position;
        level8Pos = levelPos[6].transform.position;
        level9Pos = levelPos[7].transform.position;
        level10Pos = levelPos[8].transform.position;

        // GetInt returns 0 for a missing key, so the dummy buttons stay visible until a purchase
        // stores 1 under "Auto" or "Slow".
        if (PlayerPrefs.GetInt("Auto") == 1)
        {
            AutoSpotrButtonDumy.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Slow") == 1)
        {
            slowMotionButtonDumy.gameObject.SetActive(false);
        }

        //Current Level Playing
        if (GlobalScripts.CurrLevelIndex == 0)
        {
            // Level 0 only loads its bullet count and label; Player and MainCam stay where the
            // scene put them.
            GlobalScripts.PlayerBullet = GlobalScripts.TotalBulletArray[GlobalScripts.CurrLevelIndex];
            Debug.Log(GlobalScripts.PlayerBullet);
            MissionLable.text = "Mission 01";
        }

        else if (GlobalScripts.CurrLevelIndex == 1)
        {
            GlobalScripts.PlayerBullet = GlobalScripts.TotalBulletArray[GlobalScripts.CurrLevelIndex];
            // The camera is moved to exactly the same point as the player, not to an offset.
            Player.transform.position = level2Pos;
            MainCam.transform.position = level2Pos;
            MissionLable.text = "Mission 02";
        }
        else if (GlobalScripts.CurrLevelIndex == 2)
        {
            GlobalScripts.PlayerBullet = GlobalScripts.TotalBulletArray[GlobalScripts.CurrLevelIndex];
            Player.transform.position = level3Pos;
            MainCam.transform.position = level3Pos;
            MissionLable.text = "Mission 03";
        }
        else if (GlobalScripts.CurrLevelIndex == 3)
        {
            GlobalScripts.PlayerBullet = GlobalScripts.TotalBulletArray[GlobalScripts.CurrLevelIndex];
            Player.transform.position = level4Pos;
            MainCam.transform.position = level4Pos;
            // The thermal button is switched on only for indices 3, 4 and 5 and is never switched
            // off here, so other levels keep whatever state the scene gives it.
            ThermalBtn.SetActive(true);
            MissionLable.text = "Mission 04";
        }
        else if (GlobalScripts.CurrLevelIndex == 4)
        {
            GlobalScripts.PlayerBullet = GlobalScripts.TotalBulletArray[GlobalScripts.CurrLevelIndex];
            Player.transform.position = level5Pos;
            MainCam.transform.position = level5Pos;
            ThermalBtn.SetActive(true);
            MissionLable.text = "Mission 05";
        }
        else if (GlobalScripts.CurrLevelIndex == 5)
        {
            GlobalScripts.PlayerBullet = GlobalScripts.TotalBulletArray[GlobalScripts.CurrLevelIndex];
            Player.transform.position = level6Pos;
            MainCam.transform.position = level6Pos;
            MissionLable.text = "Mission 06";
            ThermalBtn.SetActive(true);
        }
        else if (GlobalScripts.CurrLevelIndex == 6)
        {
            GlobalScripts.PlayerBullet = GlobalScripts.TotalBulletArray[GlobalScripts.CurrLevelIndex];
            Player.transform.position = level7Pos;
            MainCam.transform.position = level7Pos;

            MissionLable.text = "Mission 07";
        }
        else if (GlobalScripts.CurrLevelIndex == 7)
        {
            GlobalScripts.PlayerBullet = GlobalScripts.TotalBulletArray[GlobalScripts.CurrLevelIndex];
            Player.transform.position = level8Pos;
            MainCam.transform.position = level8Pos;
            MissionLable.text = "Mission 08";
        }
        else if (GlobalScripts.CurrLevelIndex == 8)
        {
            GlobalScripts.PlayerBullet = GlobalScripts.TotalBulletArray[GlobalScripts.CurrLevelIndex];
            Player.transform.position = level9Pos;
            MainCam.transform.position = level9Pos;
            MissionLable.text = "Mission 09";
        }
        else if (GlobalScripts.CurrLevelIndex == 9)
        {
            GlobalScripts.PlayerBullet = GlobalScripts.TotalBulletArray[GlobalScripts.CurrLevelIndex];
            Player.transform.position = level10Pos;
            MainCam.transform.position = level10Pos;
            MissionLable.text = "Mission 10";

        }


        // For example, index 2 sets PlayerBullet to TotalBulletArray[2] and copies that here; an
        // index outside 0 to 9 leaves PlayerBullet at its previous value, which is then copied
        // unchanged.
        GlobalScripts.TotalPlayerBullet = GlobalScripts.PlayerBullet;
    }



    void Update()
    {
        // stat latches after the first run-out so only one levlfail coroutine starts; a bullet
        // purchase clears it to allow another.
        if (GlobalScripts.PlayerBullet <= 0 && stat == false)
        {
            stat = true;
            StartCoroutine(levlfail());
            FireButton.interactable = false;
        }

        // PlayerPrefs is read every frame, so balance changes from any purchase show on the next
        // frame without explicit refresh calls.
        TotalGold.text = PlayerPrefs.GetInt("Gold").ToString();
        TotalGoldAuto.text = PlayerPrefs.GetInt("Gold").ToString();
        TotalGoldSlow.text = PlayerPrefs.GetInt("Gold").ToString();
        TotalDiamonds.text = PlayerPrefs.GetInt("Diamond").ToString();
    }

    public void BulletInAppController()
    {
        // Toggles the panel; closing always resumes at timeScale 1, whatever the scale was before
        // it opened.
        if (BulletInAppPanel.activeSelf == true)
        {
            BulletInAppPanel.SetActive(false);
            Time.timeScale = 1;
        }
        else
        {
            BulletInAppPanel.SetActive(true);
            Time.timeScale = 0;
        }
    }
    IEnumerator levlfail()
    {
        // WaitForSeconds uses scaled time, so this delay does not advance while a shop panel has
        // Time.timeScale at 0. Bullets bought meanwhile, or a last bullet that hit the last enemy
        // (its kill cam ends in success), cancel the fail.
        yield return new WaitForSeconds(2.0f);
        if (GlobalScripts.PlayerBullet <= 0 && !GlobalScripts.PlayerLastBullet)
        {
            GlobalScripts.Mode = 1;
        }
    }
    /// <summary>
    /// Only the exact strings "Auto" and "Slow" do anything; either opens its panel, hides the
    /// other panel and the controls, and pauses.
    /// </summary>
    public void AutoSpotr_SlowMotion(string name)
    {
        if (name == "Auto")
        {
            AutoSpotrPanel.SetActive(true);
            ControlPanel.SetActive(false);
            SlowMotionPanel.SetActive(false);
            Time.timeScale = 0;
        }
        else if (name == "Slow")
        {
            AutoSpotrPanel.SetActive(false);
            SlowMotionPanel.SetActive(true);
            ControlPanel.SetActive(false);
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Shared close action for both upgrade panels; it brings the controls back and resumes time.
    /// </summary>
    public void BuyAutoSpotr_SlowMotionBack()
    {
        AutoSpotrPanel.SetActive(false);
        SlowMotionPanel.SetActive(false);
        ControlPanel.SetActive(true);
        Time.timeScale = 1;
    }

    public void BuyAutoSpotr_SlowMotion(string name)
    {
        Debug.Log(name);
        if (name == "Auto")
        {
            // For example, 2000 Gold leaves 500 after purchase; with less than 1500 nothing
            // happens and the panel stays open while the game stays paused.
            if (PlayerPrefs.GetInt("Gold") >= 1500)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 1500);
                // Storing 1 under "Auto" makes Start hide the dummy button in later scenes as well
                // as here.
                PlayerPrefs.SetInt("Auto", 1);
                GameObject.Find("GameManagerScripts/GameUIManager").GetComponent<GameUI>().AutoSpotr();
                AutoSpotrButtonDumy.gameObject.SetActive(false);
                Time.timeScale = 1;
                BuyAutoSpotr_SlowMotionBack();
            }
        }
        else if (name == "Slow")
        {
            // Same flow as the auto option at a cost of 500 Gold, storing 1 under "Slow".
            if (PlayerPrefs.GetInt("Gold") >= 500)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 500);
                PlayerPrefs.SetInt("Slow", 1);
                GameObject.Find("GameManagerScripts/GameUIManager").GetComponent<GameUI>().EnvSlowMotion();
                slowMotionButtonDumy.gameObject.SetActive(false);
                BuyAutoSpotr_SlowMotionBack();
                Time.timeScale = 1;
            }
        }
    }
    /// <summary>
    /// Packs "b1" to "b4" give 10, 20, 30 or 40 bullets for 350, 450, 550 or 650 Diamonds; any
    /// other name, or too few Diamonds, changes nothing.
    /// </summary>
    public void BuyBulletInApp(string name)
    {
        if (name == "b1")
        {
            if (PlayerPrefs.GetInt("Diamond") >= 350)
            {
                // For example, 0 bullets and 400 Diamonds become 10 bullets and 50 Diamonds, so a
                // pending levlfail recheck sees bullets left and does not set Mode.
                GlobalScripts.PlayerBullet = GlobalScripts.PlayerBullet + 10;
                // TotalPlayerBullet is reset to the new count rather than increased by the pack
                // size.
                GlobalScripts.TotalPlayerBullet = GlobalScripts.PlayerBullet;
                // Clearing stat lets Update start a new fail check when these bullets run out too.
                stat = false;
                BulletInApp.SetActive(false);
                BulletInAppPanel.SetActive(false);
                // Undoes the lock that Update put on the fire button at run-out.
                FireButton.interactable = true;
                PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") - 350);
                Time.timeScale = 1;
            }

        }
        else if (name == "b2")
        {
            if (PlayerPrefs.GetInt("Diamond") >= 450)
            {
                GlobalScripts.PlayerBullet = GlobalScripts.PlayerBullet + 20;
                stat = false;
                GlobalScripts.TotalPlayerBullet = GlobalScripts.PlayerBullet;
                BulletInApp.SetActive(false);
                BulletInAppPanel.SetActive(false);
                FireButton.interactable = true;
                PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") - 450);
                Time.timeScale = 1;
            }

        }
        else if (name == "b3")
        {
            if (PlayerPrefs.GetInt("Diamond") >= 550)
            {
                GlobalScripts.PlayerBullet = GlobalScripts.PlayerBullet + 30;
                stat = false;
                GlobalScripts.TotalPlayerBullet = GlobalScripts.PlayerBullet;
                BulletInApp.SetActive(false);
                BulletInAppPanel.SetActive(false);
                FireButton.interactable = true;
                PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") - 550);
                Time.timeScale = 1;
            }

        }
        else if (name == "b4")
        {
            if (PlayerPrefs.GetInt("Diamond") >= 650)
            {
                GlobalScripts.PlayerBullet = GlobalScripts.PlayerBullet + 40;
                stat = false;
                GlobalScripts.TotalPlayerBullet = GlobalScripts.PlayerBullet;
                BulletInApp.SetActive(false);
                BulletInAppPanel.SetActive(false);
                FireButton.interactable = true;
                PlayerPrefs.SetInt("Diamond", PlayerPrefs.GetInt("Diamond") - 650);
                Time.timeScale = 1;
            }

        }
    }
}
