/*
 * GlobalScripts holds static game state that survives scene loads and is shared with other
 * scripts, and GameUI runs one level's interface on top of it. Start resets the state through
 * StartLevel and shows the chosen level. Update then counts down a short GameReady phase and calls
 * GamePlay, which switches to GamePlaying. From then on it draws the HUD, runs the power-up and
 * level timers, and reacts to GlobalScripts.Mode (1 fail, 2 pause) and Levelsuccesflag by showing
 * one panel, latched by isWinShow. The button handlers resume play, reload scene 1 or return to
 * scene 0.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public static class GlobalScripts
{
	public static int Speed_Animal = 0;
	/// <summary>
	/// StartLevel sets this to the number of active Enemy-tagged objects, and the HUD shows
	/// initEnemyCount minus this value as the kill tally.
	/// </summary>
	public static int LevelTargetCount;
	public static int initEnemyCount;
	public static int BackValueMissionStatement = 0;
	public static int NextValu = 0;

	public static bool EnemyHit = false;

	public static int HeadShootCount = 0,BodyShootCount=0,LegsShootCount=0;
	public static int EnemyKill=0;
	public static bool enemyLastBullet = false;

	public static bool ThermalEffect=false,AutoSpotr=false,SlOWEnv=false;
	public static bool PlayerLastBullet=false;

	public static int[] TotalBulletArray = new int[] { 5, 10, 15, 25, 20, 12, 15, 15, 15, 12 };
	public static int PlayerBullet = 0;

	public static int TotalPlayerBullet = 0;

	public static int currEnemyHealth;

	public static int Mode;

	//1 ,failed
	//2 ,pause

	public static GameState gameState;
	public static bool playerOnTriggerAnimal;
	/// <summary>
	/// The health bar reads this on a 0–100 scale, so it works as remaining health; StartLevel sets
	/// it to 100.
	/// </summary>
	public static float damage_player;
	public static float MissionStatus;
	/// <summary>
	/// GameReady covers the logo countdown; GamePlay switches to GamePlaying, and Update runs the
	/// effect and level timers only in that state.
	/// </summary>
	public enum GameState
	{
		GameReady,
		GamePlaying,
	};

	public static string id;
	public static string scerct;
	public static string failStatement;

	/// <summary>
	/// Indexes levels, SoundLevels and timeLimit, and Next_Level wraps it from 10 back to 0, so
	/// those arrays need an entry for each index 0 to 9.
	/// </summary>
	public static int CurrLevelIndex;
    /// <summary>
    /// Uses left per effect. StartLevel sets them, and each effect's toggle decrements its count
    /// when the effect turns off, replacing a result of 0 with -1.
    /// </summary>
    public static int ThermalCount;
    public static int AutoSpotrCount;
    public static int SlowMotionCount;
    public static int DimndCount=0;

	/// <summary>
	/// Set outside GameUI; while true, Update stops refreshing the bullet and enemy counters and
	/// shows the success panel once.
	/// </summary>
	public static bool Levelsuccesflag = false;
	public static bool Levelfaildflag = false;

	/// <summary>
	/// Guards every AudioListener volume change in GameUI, so with it false the listener volume is
	/// left as it is.
	/// </summary>
	public static bool soundBool = true;
    /// <summary>
    /// Set true by the menu's Awake. Selectmanage reads it to pick its GunValue scheme, and
    /// PlayerManage.Awake to pick the Player field over the object named "Final Player".
    /// </summary>
    public static bool currIndex = false;
}
public class GameUI : MonoBehaviour
{
	public  AudioSource audio1;
	public AudioClip buttonSound;
	public Text HitInfo,Auto_Slow_Info;
	public GameObject Player,GamePlayPlayer,Hand;
    public GameObject Map;
	public Text enemycount, BulletCount;
	public Text HeadShotBouns, leg, body, objective; 
	public Text totlDiamonds, totalGold;
    public Text AutoSpotrText, SlowEnvText, ThermalText;
    public Text AutoSpotrTextTogl;
    public Text FailHeadShotBouns, Failleg, Failbody, Failobjective;
	public Text FailtotlDiamonds,FailtotalGold;

	public GameObject[] levels;

	public bool val;

	//Time Limite

	public float[] timeLimit;

	public GameObject deadCamera;

	public GameObject cMainCamera;

	public GameObject infoPanel;
	public GameObject Pause_Panel;
	public GameObject Dead_Panel;
	public GameObject Succes_Panel;
	public GameObject Every_Panel;
	public GameObject Failed_Panal,CongratsPanel;

	public AudioSource otherAudioSource;
	public AudioSource otherAudioSource1;

	public Text uiLabel_other,Congratstext;
    public Text AlertMsg;
	public GameObject sprite_logo;

	public Image player_healthbar;

    public AudioClip[] SoundLevels;

    /// <summary>
    /// Inspector durations in seconds. Start copies them into the Init fields, each toggle restores
    /// the working value from those, and Update counts the working values down.
    /// </summary>
    public float AutoSpotrTime,SlowMotionTime,ThermalTime;
    float AutoSpotrTimeInit,SlowMotionTimeInit,ThermalTimeInit;

    /// <summary>
    /// Length of the GameReady phase; Update counts it down with scaled time and calls GamePlay
    /// once it is below zero.
    /// </summary>
    private float Logo_time = 1.0f;

    /// <summary>
    /// Latched when a pause, fail or success panel is shown, so Update does that work only once;
    /// only Resume_Button clears it.
    /// </summary>
    bool isWinShow;
    bool SoundStats;
    void Awake() {
        // Loads the two interstitials that the fail, success and pause paths show later.
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnExit);
        MoPubAds.hideBanner();
        Debug.Log(PlayerPrefs.GetInt("level_num"));
    }

	void Start ()
	{
        Debug.Log("Index " + GlobalScripts.CurrLevelIndex);
		// The info panel opens only on the first level; GamePlay or Skip closes it.
		if (GlobalScripts.CurrLevelIndex == 0) {
			infoPanel.SetActive (true);
		}


        // Saved before any countdown so each toggle can restore a full duration.
        AutoSpotrTimeInit = AutoSpotrTime;
        SlowMotionTimeInit = SlowMotionTime;
        ThermalTimeInit = ThermalTime;

        AutoSpotrText.gameObject.SetActive(false);
        ThermalText.gameObject.SetActive(false);
        SlowEnvText.gameObject.SetActive(false);
       

		val = false;
		if (GlobalScripts.soundBool) {
			AudioListener.volume = 1f;
			AudioListener.pause = false;
		}
		// The logo shows only on level indices 1, 8 and 9; GamePlay hides it when play begins.
		if (GlobalScripts.CurrLevelIndex == 1) {
			sprite_logo.SetActive (true);
		} else if(GlobalScripts.CurrLevelIndex==8 || GlobalScripts.CurrLevelIndex==9){
			sprite_logo.SetActive (true);
		} else {
			sprite_logo.SetActive (false);
		}
	   
		GamePlayPlayer.SetActive(false);
		HitInfo.text = string.Empty;
		StartLevel ();
		GlobalScripts.Levelsuccesflag = false;
		Player.SetActive (false);
		GlobalScripts.Mode = 0;
		// StartLevel set timeScale to 0, so this must come after it; otherwise deltaTime stays 0
		// and Logo_time never runs out, leaving the level in GameReady.
		Time.timeScale = 1;
		Pause_Panel.SetActive (false);
	}

	/// <summary>
	/// Formats sec as MM:SS in uiLabel_other, dropping the fraction. Example: 125.7 gives "02:05".
	/// </summary>
	string GetTimeString(float sec)
	{
		int Minutes = (int)sec/ 60 ;
		int Seconds = (int)sec - (Minutes * 60);
		string M,S;

		S = Seconds.ToString();
		if (Seconds < 10)
			S = "0" + Seconds.ToString();

		M = Minutes.ToString();
		if (Minutes < 10)
			M = "0" + Minutes.ToString();


		string TimeString = M +":"+ S ;

		// Update calls this for the auto-spotter timer too, whose own label takes the result; the
		// time limit is written here last, so that value stays.
		uiLabel_other.text = TimeString;
		return TimeString;
	}

    /// <summary>
    /// Same MM:SS formatting as GetTimeString, written to ThermalText instead.
    /// </summary>
    string GetTimeStringThermal(float sec)
    {
        int Minutes = (int)sec / 60;
        int Seconds = (int)sec - (Minutes * 60);
        string M, S;

        S = Seconds.ToString();
        if (Seconds < 10)
            S = "0" + Seconds.ToString();

        M = Minutes.ToString();
        if (Minutes < 10)
            M = "0" + Minutes.ToString();


        string TimeString = M + ":" + S;

        ThermalText.text = TimeString;
        return TimeString;
    }

    /// <summary>
    /// Same MM:SS formatting as GetTimeString, written to SlowEnvText instead.
    /// </summary>
    string GetTimeStringSlow(float sec)
    {
        int Minutes = (int)sec / 60;
        int Seconds = (int)sec - (Minutes * 60);
        string M, S;

        S = Seconds.ToString();
        if (Seconds < 10)
            S = "0" + Seconds.ToString();

        M = Minutes.ToString();
        if (Minutes < 10)
            M = "0" + Minutes.ToString();


        string TimeString = M + ":" + S;

        SlowEnvText.text = TimeString;
        return TimeString;
    }

	void Update ()
	{
		if (GlobalScripts.gameState == GlobalScripts.GameState.GameReady)
		{
			// GamePlay sets the state to GamePlaying, so this branch calls it only once; at 60
			// frames per second that happens about a second in.
			if (Logo_time < 0.0f) {
				GamePlay ();
			}
			Logo_time -= Time.deltaTime;
		} 

		// With damage_player at 100 the bar is full; at 40 it is 0.4.
		player_healthbar.fillAmount = (GlobalScripts.damage_player * 0.01f);

		if(!GlobalScripts.Levelsuccesflag)
		{
			BulletCount.text = "[" + GlobalScripts.PlayerBullet.ToString() + "/" + GlobalScripts.TotalPlayerBullet.ToString () + "]";
			// Example: initEnemyCount 10 and LevelTargetCount 3 show "[7/10]".
			enemycount.text = "[" + (GlobalScripts.initEnemyCount - GlobalScripts.LevelTargetCount).ToString () + "/" + GlobalScripts.initEnemyCount.ToString () + "]";
		}

		// Pause branch.
		if (GlobalScripts.Mode == 2 && !isWinShow)
		{
            // Set first so later frames, and the success check below in this frame, skip their
            // panels until Resume_Button clears it.
            isWinShow = true;
            // Needs an object tagged Player that carries FPSInputControllerMobile; otherwise
            // GetComponent returns null and setting enabled throws.
            GameObject.FindWithTag("Player").GetComponent<FPSInputControllerMobile>().enabled = false;
            Every_Panel.SetActive(false);
            Pause_Panel.SetActive(true);
			// make no sound
			if (GlobalScripts.soundBool) {
				AudioListener.volume = 0;
			}

			// With timeScale 0, deltaTime is 0, so the logo, effect and level countdowns in Update
			// all freeze.
			Time.timeScale = 0;

		}else if(GlobalScripts.Mode == 1 && !isWinShow)
        {
            // Reached when the time limit runs out or GameOver is called. Unlike pause, it leaves
            // timeScale at 1.
            isWinShow = true;
            // case when characters fails
            FailHeadShotBouns.text = ((GlobalScripts.HeadShootCount) * 70).ToString();
            Failleg.text = ((GlobalScripts.LegsShootCount) * 30).ToString();
            Failbody.text = ((GlobalScripts.BodyShootCount) * 50).ToString();
            // Objective pays 40 per enemy in the level whether or not they were killed, while the
            // diamonds line below pays only for kills.
            Failobjective.text = ((GlobalScripts.initEnemyCount) * 40).ToString();
            // Points are 70 per head shot, 30 per leg shot and 50 per body shot; for example 2
            // head, 1 leg and 3 body shots give 140 + 30 + 150 = 320.
            FailtotalGold.text = (((GlobalScripts.HeadShootCount) * 70) + (GlobalScripts.LegsShootCount * 30) + (GlobalScripts.BodyShootCount * 50)).ToString();
            // Pays 40 per killed enemy: with 8 enemies and 3 left, that is 5 × 40 = 200.
            FailtotlDiamonds.text = (((GlobalScripts.initEnemyCount - GlobalScripts.LevelTargetCount)) * 40).ToString();
            Pause_Panel.SetActive(false);
            Every_Panel.SetActive(false);
            GamePlayPlayer.SetActive(true);
            Failed_Panal.SetActive(true);
			Succes_Panel.SetActive(false);
            Map.SetActive(false);
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
		
		// Case Level Successfully End
		if( GlobalScripts.Levelsuccesflag && !isWinShow)
        {
            Debug.Log("Level Success");
            // This check is separate from the Mode branches above, but isWinShow keeps it from
            // firing once a pause or fail panel is shown, even in the same frame.
            isWinShow = true;
			HeadShotBouns.text = ((GlobalScripts.HeadShootCount) * 70).ToString();
			leg.text = ((GlobalScripts.LegsShootCount) * 30).ToString();
			body.text = ((GlobalScripts.BodyShootCount) * 50).ToString();
			// On success, diamonds and objective both pay 40 for every enemy in the level.
			totlDiamonds.text = ((GlobalScripts.initEnemyCount) * 40).ToString();
			totalGold.text = (((GlobalScripts.HeadShootCount ) * 70) + (GlobalScripts.LegsShootCount * 30) + (GlobalScripts.BodyShootCount * 50)).ToString();
			objective.text = ((GlobalScripts.initEnemyCount) * 40).ToString();
            
			Every_Panel.SetActive (false);
            Map.SetActive(false);
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			// timeScale stays 1 on this path, so the coroutine's scaled eight-second wait runs.
			StartCoroutine (SuccessPanel ());

			if (GlobalScripts.soundBool) {
				AudioListener.volume = 0;
			}
		}

		// Game play mode

		if (GlobalScripts.gameState == GlobalScripts.GameState.GamePlaying) {

			// All three timers tick every frame, even for effects that are off; each toggle resets
			// its timer to the full duration, so a value that has gone negative is never used.
			AutoSpotrTime -= Time.deltaTime;
			SlowMotionTime -= Time.deltaTime;
			ThermalTime -= Time.deltaTime;

			AutoSpotrText.text = GetTimeString (AutoSpotrTime);
			GetTimeStringSlow (SlowMotionTime);
			GetTimeStringThermal (ThermalTime);

			// When an active effect runs out, its toggle is called with the flag still true, so it
			// turns the effect off and spends one use.
			if (GlobalScripts.AutoSpotr) {
				if (AutoSpotrTime <= 0) {
					AutoSpotr ();
				}
			}
			if (GlobalScripts.ThermalEffect) {
				if (ThermalTime <= 0) {
                    ThermalEffectControl();
				}
			}
			if (GlobalScripts.SlOWEnv) {
				if (SlowMotionTime <= 0) {
					EnvSlowMotion ();
				}
			}

			// Counts down this level's entry in place. Once it reaches zero, Mode 1 makes the fail
			// branch fire on the next frame. For example, 360 seconds show "06:00".
			if (timeLimit [GlobalScripts.CurrLevelIndex] <= 0) {
				GlobalScripts.Mode = 1;
			} else {
				timeLimit [GlobalScripts.CurrLevelIndex] -= Time.deltaTime;
				GetTimeString (timeLimit [GlobalScripts.CurrLevelIndex]);
			}
		}
		
	}
	/// <summary>
	/// Yields three one-second waits and has no other effect.
	/// </summary>
	IEnumerator TimeLimitSound()
	{
		for (int i = 0; i < 3; i++)
		{
			yield return new WaitForSeconds(1);
		}
	}

	public void Resume_Button()
	{   
        // Clears the latch so a later pause, fail or success can show its panel again.
        isWinShow = false;
		if (GlobalScripts.soundBool) {
			AudioListener.volume = 1;
			AudioListener.pause = false;
		}
		audio1.PlayOneShot(buttonSound);
        GameObject.FindWithTag("Player").GetComponent<FPSInputControllerMobile>().enabled = true;
		GlobalScripts.Mode = 0;
		Time.timeScale = 1;
		Pause_Panel.SetActive (false);
		Every_Panel.SetActive (true);
        Map.SetActive(true);
        MoPubAds.hideBanner();
	}

	public void Main_Button()
	{
		audio1.PlayOneShot (buttonSound);
		// Time.timeScale is global and survives scene loads, so it is reset to 1 before the menu
		// loads.
		Time.timeScale = 1;
		GlobalScripts.Mode = 0;
		Application.LoadLevel (0);
	}

	public void Next_Level()
	{
		audio1.PlayOneShot (buttonSound);

		if (GlobalScripts.soundBool) {
			AudioListener.volume = 1;
		}
		GlobalScripts.CurrLevelIndex += 1;
        GlobalScripts.Levelsuccesflag = false;
		Time.timeScale = 1;
		GlobalScripts.Mode = 0;
		Succes_Panel.SetActive (false);
		// The index wraps after the last level: 9 becomes 10, then 0.
		if (GlobalScripts.CurrLevelIndex == 10) {
			GlobalScripts.CurrLevelIndex = 0;
		}
        // level_num only ever rises, so wrapping to 0 keeps the furthest level reached.
        if (GlobalScripts.CurrLevelIndex > PlayerPrefs.GetInt("level_num"))
        {
            PlayerPrefs.SetInt("level_num", GlobalScripts.CurrLevelIndex);
        }
		GlobalScripts.NextValu = 1;
		Application.LoadLevel (0);
	}


	public void Replay_Button()
	{
		audio1.PlayOneShot (buttonSound);
		GlobalScripts.Levelsuccesflag = false;
		// The reloaded scene's Start calls StartLevel again and resets timeScale to 1.
		Application.LoadLevel (1);
	}

	public void Menu_Button()
	{
		audio1.PlayOneShot (buttonSound);
		Application.LoadLevel (0);
	}

	public void back_Button()
	{
		audio1.PlayOneShot (buttonSound);
		GlobalScripts.BackValueMissionStatement = 1;
		Application.LoadLevel (0);
	}

	public void Showdead()
	{
	}

	public void StopFunc()
	{
		audio1.PlayOneShot (buttonSound);
		Pause_Panel.SetActive (true);
		Every_Panel.SetActive (false);
		// Update's pause branch sees Mode 2 on the next frame, then disables movement, mutes the
		// listener and sets timeScale to 0.
		GlobalScripts.Mode = 2;
        Map.SetActive(false);
        MoPubAds.showBanner();
        MoPubAds.showAd(MoPubAds._interstitialOnExit);
	}

    public void SoundFunc(int Index)
    {

    }

    public void StopSoundFunc(int Index)
    {

    }

    public void RingPassed()
    {
        // Has no lower bound, so extra calls drive it below zero.
        ringsRemaining--;
    }
    public bool showRingDirection = false;

    public int ringsRemaining = 0;

    public void StartLevel()
	{
        // Start sets timeScale back to 1 right after this call.
        Time.timeScale = 0;
		GlobalScripts.Mode = 0;
		GlobalScripts.LevelTargetCount = 0;
		GlobalScripts.initEnemyCount = 0;
	    GlobalScripts.damage_player = 100f;
		GlobalScripts.HeadShootCount = 0;
		GlobalScripts.LegsShootCount = 0;
        GlobalScripts.ThermalCount = 3;
        // From level index 7 up, auto-spotter and slow motion get three uses instead of two;
        // thermal always gets three.
        if (GlobalScripts.CurrLevelIndex >= 7)
        {
            GlobalScripts.AutoSpotrCount = 3;
            GlobalScripts.SlowMotionCount = 3;
        }
        else
        {
            GlobalScripts.AutoSpotrCount = 2;
            GlobalScripts.SlowMotionCount = 2;
        }
        
        GlobalScripts.EnemyKill = 0;
        GlobalScripts.BodyShootCount = 0;
		GlobalScripts.enemyLastBullet = false;
        GlobalScripts.PlayerLastBullet = false;
        GlobalScripts.ThermalEffect = false;
        GlobalScripts.AutoSpotr = false;
        GlobalScripts.SlOWEnv=false;
        GlobalScripts.DimndCount = 0;
        GlobalScripts.gameState = GlobalScripts.GameState.GameReady;
	
		Every_Panel.SetActive (false);
		// Must run before the enemy count, because FindGameObjectsWithTag finds only active
		// objects, so only this level's enemies are counted.
		levels[GlobalScripts.CurrLevelIndex].SetActive (true);

        if (GlobalScripts.LevelTargetCount == 0)
        {
            // LevelTargetCount was set to 0 above, so the count always comes from the active
            // Enemy-tagged objects.
            GlobalScripts.LevelTargetCount = GameObject.FindGameObjectsWithTag("Enemy").Length;
            Debug.Log("count" + GlobalScripts.LevelTargetCount);
        }
        
		GlobalScripts.initEnemyCount = GlobalScripts.LevelTargetCount;
	}
    string GetBrief()
    {
        // Each index 0 to 8 has its own text; any other index gets the final one.
        if (GlobalScripts.CurrLevelIndex == 0)
        {
            return "Kill 2 enemy tigers guarding the hut in the environment.";
        }
        else if (GlobalScripts.CurrLevelIndex == 1)
        {
            return "Kill 4 enemy tigers in the environment before they can relay your position.";
        }
        else if (GlobalScripts.CurrLevelIndex == 2)
        {
            return "Eliminate 7 enemies\nTarget time 6:00 minutes\nHead Shots: 2.";
        }
        else if (GlobalScripts.CurrLevelIndex == 3)
        {
            return "Eliminate 8 enemies\nTarget time 6:00 minutes\nLeg Shots: 2.";
        }
        else if (GlobalScripts.CurrLevelIndex == 4)
        {
            return "Eliminate 9 enemies\nTarget time 6:00 minutes\nBody Shots: 3\nHeal Box: 1.";
        }
        else if (GlobalScripts.CurrLevelIndex == 5)
        {
            return "Eliminate 10 enemies\nTarget time 6:00 minutes\nHead Shots: 2\nHeal Box: 1.";
        }
        else if (GlobalScripts.CurrLevelIndex == 6)
        {
            return "Eliminate 12 enemies\nTarget time 6:00 minutes\nBody Shots: 4\nHeal Box: 1.";
        }
        else if (GlobalScripts.CurrLevelIndex == 7)
        {
            return "Eliminate 13 enemies\nTarget time 6:00 minutes\nHeal Box: 1.";
        }
        else if (GlobalScripts.CurrLevelIndex == 8)
        {
            return "Eliminate 14 enemies\nTarget time 6:00 minutes\nHead Shots: 3\nLeg Shots: 2\nHeal Box: 1.";
        }
        else
            return "Eliminate 15 enemies\nTarget time 6:00 minutes\nHead Shots: 2\nLeg Shots: 2\nHeal Box: 1.";

    }
	 void KeyboardInput()
	{

	}

	public void GameOver()
	{
		// show game as level fail....
		GlobalScripts.Mode = 1;
	}

	public void Skip()
	{
		infoPanel.SetActive (false);
	}

	public void GamePlay()
	{
		Hand.SetActive (false);
        sprite_logo.SetActive(false);
		infoPanel.SetActive (false);
		Player.SetActive (true);
		// This starts the effect and level timers in Update and ends the GameReady countdown.
		GlobalScripts.gameState = GlobalScripts.GameState.GamePlaying;
		val = true;
        // audio1 stays muted for the length of this level's clip, then waitSound raises it to 0.6;
        // SoundLevels needs an entry for each level index.
        audio1.volume = 0;
        StartCoroutine(waitSound(SoundLevels[GlobalScripts.CurrLevelIndex].length));
		otherAudioSource1.PlayOneShot (SoundLevels[GlobalScripts.CurrLevelIndex]);
		Every_Panel.SetActive (true);
		deadCamera.SetActive (false);
		cMainCamera.SetActive (true);
	}
    IEnumerator waitSound(float t)
    {
        yield return new WaitForSeconds(t);
        audio1.volume = 0.6f;
    }
    public void ThermalEffectControl()
    {
        audio1.PlayOneShot(buttonSound);
        if (GlobalScripts.ThermalEffect)
        {
            Auto_Slow_Info.text = string.Empty;
            // Uses are counted only when the effect turns off. With the initial 3: the first use
            // ends at 2, the second at 1, and the third goes to 0, which is stored as -1.
            GlobalScripts.ThermalCount--;
            if (GlobalScripts.ThermalCount == 0)
            {
                GlobalScripts.ThermalCount = -1;
            }
            ThermalText.gameObject.SetActive(false);
        }
        else
        {
            ThermalText.gameObject.SetActive(true);
        }
        // With the initial 3, the notice shows when the first use ends (count 2) and again when
        // the second use starts, while the count is still 2.
        if (GlobalScripts.ThermalCount == 2)
        {
            Auto_Slow_Info.text = string.Empty;
            Auto_Slow_Info.text = "You will be able to use this thermal effect only THREE times in this mission";
            StartCoroutine(waitText());
        }
        ThermalTime = ThermalTimeInit;
        GlobalScripts.ThermalEffect = !GlobalScripts.ThermalEffect;
        // Requires Player's first child to contain a child named FPSCamera with NoiseAndGrain and
        // DepthOfFieldDeprecated components. The camera's first child and both effects follow the
        // new flag.
        Player.transform.GetChild(0).FindChild("FPSCamera").GetChild(0).gameObject.SetActive(GlobalScripts.ThermalEffect);
        Player.transform.GetChild(0).FindChild("FPSCamera").gameObject.GetComponent<NoiseAndGrain>().enabled = GlobalScripts.ThermalEffect;
        Player.transform.GetChild(0).FindChild("FPSCamera").gameObject.GetComponent<DepthOfFieldDeprecated>().enabled = GlobalScripts.ThermalEffect;

    }
    public void AutoSpotr()
    {
        audio1.PlayOneShot(buttonSound);
        if (GlobalScripts.AutoSpotr)
        {
            Auto_Slow_Info.text = string.Empty;
            // Counted only when the spotter turns off, ending at -1 instead of 0, as with the
            // thermal count.
            GlobalScripts.AutoSpotrCount--;
            if (GlobalScripts.AutoSpotrCount == 0)
            {
                GlobalScripts.AutoSpotrCount = -1;
            }
            AutoSpotrTextTogl.text = "OFF";
            AutoSpotrText.gameObject.SetActive(false);
        }
        else
        {
            AutoSpotrText.gameObject.SetActive(true);
            AutoSpotrTextTogl.text = "ON";
        }

        // The notice matches the starting count set by StartLevel (3 from level index 7, otherwise
        // 2), so it shows when the first use starts; after that, the count has already dropped
        // below that value.
        if (GlobalScripts.CurrLevelIndex >= 7)
        {
            if (GlobalScripts.AutoSpotrCount == 3)
            {
                Auto_Slow_Info.text = string.Empty;
                Auto_Slow_Info.text = "You will be able to use auto-spotter only THREE times in this mission";
                StartCoroutine(waitText());
            }
        }else if (GlobalScripts.AutoSpotrCount == 2)
        {
            Auto_Slow_Info.text = string.Empty;
            Auto_Slow_Info.text = "You will be able to use auto-spotter only TWO times in this mission";
            StartCoroutine(waitText());
        }
        AutoSpotrTime = AutoSpotrTimeInit;
        GlobalScripts.AutoSpotr= !GlobalScripts.AutoSpotr;
    }
    /// <summary>
    /// Works like AutoSpotr: it counts uses when slow motion turns off, shows the notice on the
    /// first activation, resets the timer and flips GlobalScripts.SlOWEnv.
    /// </summary>
    public void EnvSlowMotion()
    {
        audio1.PlayOneShot(buttonSound);
        if (GlobalScripts.SlOWEnv)
        {
            Auto_Slow_Info.text = string.Empty;
            GlobalScripts.SlowMotionCount--;
            if (GlobalScripts.SlowMotionCount == 0)
            {
                GlobalScripts.SlowMotionCount = -1;
            }
            SlowEnvText.gameObject.SetActive(false);
        }
        else
        {
            SlowEnvText.gameObject.SetActive(true);
        }
        if (GlobalScripts.CurrLevelIndex >= 7)
        {
            if (GlobalScripts.SlowMotionCount == 3)
            {
                Auto_Slow_Info.text = string.Empty;
                Auto_Slow_Info.text = "You will be able to use slow-motion effect only THREE times in this mission";
                StartCoroutine(waitText());
            }
        }
        else if (GlobalScripts.SlowMotionCount == 2)
        {
            Auto_Slow_Info.text = string.Empty;
            Auto_Slow_Info.text = "You will be able to use slow-motion effect only TWO times in this mission";
            StartCoroutine(waitText());
        }
        SlowMotionTime = SlowMotionTimeInit;
        GlobalScripts.SlOWEnv = !GlobalScripts.SlOWEnv;   
    }
    /// <summary>
    /// Each notice starts its own coroutine, so an earlier one can clear a notice set less than
    /// five seconds ago.
    /// </summary>
    IEnumerator waitText()
    {
        yield return new WaitForSeconds(5);
        Auto_Slow_Info.text = string.Empty;
    }
    IEnumerator SuccessPanel()
	{
		// Only level indices 1 and 2 get a congratulations panel, and each gets its own text.
		if ((GlobalScripts.CurrLevelIndex == 1)||(GlobalScripts.CurrLevelIndex == 2) ) {
			if (GlobalScripts.CurrLevelIndex == 1) {
				Congratstext.text = "You better UPGRADE your sniper rifle for the next mission!";
			} else {
                if (GlobalScripts.CurrLevelIndex == 2)
                {
                    Congratstext.text = "Good shooting!\nYou'll need to upgrade your sniper rifle for the next mission!";
                }
                else if (GlobalScripts.CurrLevelIndex == 6)
                {
                    Congratstext.text = "Keep it up!\nNow it's time to upgrade your weapon to SHOT GUN for the next mission!";
                }

                else if (GlobalScripts.CurrLevelIndex == 7)
                {
                    Congratstext.text = "Congratulations!\nNow it's time to upgrade your weapon to ASSAULT RIFLE for the next mission!";
                }	
			}
			CongratsPanel.SetActive (true);
		}
		PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold"));
		PlayerPrefs.SetInt("Diamond",PlayerPrefs.GetInt("Diamond"));
		if (GlobalScripts.CurrLevelIndex == 4) {
			GamePlayPlayer.SetActive (true);
			Succes_Panel.SetActive (true);
		} else {
			Succes_Panel.SetActive (true);
			GamePlayPlayer.SetActive (true);
		}
		// Scaled-time wait; the congrats panel closes eight seconds after it opens.
		yield return new WaitForSeconds (8);

		CongratsPanel.SetActive (false);
	}
}
