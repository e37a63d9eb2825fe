/*
 * Plays missions through the host and checks what a player would see and keep. Mission goes from
 * the menu through the loading scene, and optionally waits out the logo. The tests then aim with
 * drags, fire, wait and press the game's buttons, reading HUD texts, panels, GlobalScripts
 * counters, PlayerPrefs balances, the time scale and the music volume. Many tests move the player
 * or an enemy, set a counter or switch a component between steps to force one case, such as a far
 * target, an empty magazine or a lost hit box. The expected rewards fit together: play starts at
 * 50 gold and 10 diamonds, a body hit pays 50 gold, a head hit 70 and a leg hit 30, and the first
 * kill adds 40 diamonds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The mission (scene 3): jobs 10-28, then the rules they rest on.</summary>
public class MissionTests : GameTest
{
    static GameUI UI
    {
        get { return Get("GameManagerScripts/GameUIManager").GetComponent<GameUI>(); }
    }

    [Fact]
    public void MissionStartResetsStatsAndSetsUpItsLevel()
    {
        // The counter is set before the mission starts, so the assertion below shows that the
        // start resets it to 0.
        GlobalScripts.HeadShootCount = 5;
        // The mission is not yet past its logo, so the player and the intro only appear after the
        // one-second wait below.
        Mission(4, false);
        Assert.Equal(0, GlobalScripts.HeadShootCount);
        Assert.True(Shown("Level4"));
        Assert.False(Shown("Level1"));
        Assert.Equal(2, GlobalScripts.LevelTargetCount);
        Assert.Equal(25, GlobalScripts.PlayerBullet);
        Assert.Equal("(300.00, 1.00, 0.00)", Get("Player").transform.position.ToString());
        Assert.Equal("Mission 04", Text("Canvas/Every Panel/Mission"));
        Assert.True(Shown("Canvas/Control Panel/ThermalButton"));
        Assert.True(Shown("Environment/Env4"));
        Assert.False(Shown("Canvas/Logo") || Shown("Canvas/Info Panel") || Shown("Player"));
        Do("wait 1");
        Assert.True(Shown("Player"));
        Assert.Contains("sound: mission 4 intro", log.ToString());
        // The music is silent while the intro plays and is expected at 0.6 three seconds later.
        Assert.Equal(0f, Get("Audio/Music").GetComponent<AudioSource>().volume);
        Do("wait 3");
        Assert.Equal(0.6f, Get("Audio/Music").GetComponent<AudioSource>().volume);
        // Launching mission five in the same test checks that the environment object follows the
        // mission number.
        Mission(5, false);
        Assert.True(Shown("Environment/Env5"));
    }

    [Fact]
    public void InfoPanelOnMissionOneAndLogoOnMissionTwo()
    {
        // Mission one opens the info panel instead of the logo, and Skip closes it.
        Mission(1, false);
        Assert.True(Shown("Canvas/Info Panel"));
        Assert.False(Shown("Canvas/Logo"));
        Do("click GameUI.Skip");
        Assert.False(Shown("Canvas/Info Panel"));
        Mission(2, false);
        Assert.True(Shown("Canvas/Logo"));
        // Mission two has no thermal button, while mission four has one.
        Assert.False(Shown("Canvas/Control Panel/ThermalButton"));
    }

    [Fact]
    public void HudShowsBulletsKillsHealthTimeAndBalances()
    {
        Mission(1);
        // One shot from mission one's five bullets shows [4/5]. [0/2] is kills out of the two
        // targets, and the clock reads 05:59 about a second into play.
        Do("click PlayerCntrlr.Fire");
        Assert.Equal("[4/5]", Text("Canvas/Every Panel/BulletCount"));
        Assert.Equal("[0/2]", Text("Canvas/Every Panel/EnemyCount"));
        Assert.Equal("05:59", Text("Canvas/Every Panel/Time"));
        Assert.Equal("50", Text("Canvas/Every Panel/Gold"));
        Assert.Equal("10", Text("Canvas/Every Panel/Diamonds"));
        // damage_player reads as health: 40 is expected to fill the bar to 0.4 by the next second,
        // when the clock has moved on to 05:58.
        GlobalScripts.damage_player = 40f;
        Do("wait 1");
        Assert.Equal(0.4f, Get("Canvas/Every Panel/HealthBar").GetComponent<Image>().fillAmount, 3);
        Assert.Equal("05:58", Text("Canvas/Every Panel/Time"));
    }

    [Fact]
    public void DragTurnsTheCameraWithPitchClamped()
    {
        Mission(1);
        // AimAt divides degrees by 0.75, so one drag unit is 0.75 degrees. Here 15 units give a
        // pitch of 11.25, and -16 units give a yaw of -12, read back as 348.
        Do("drag -16 15", "wait 1");
        Vector3 angles = Get("Player/FPSmain").transform.rotation.eulerAngles;
        Assert.Equal(11.25f, angles.x, 1);
        Assert.Equal(348f, angles.y, 1);
        // -1000 units ask for -750 degrees of pitch; the clamp stops at -60, which reads back as
        // 300.
        Do("drag 0 -1000", "wait 1");
        Assert.Equal(300f, Get("Player/FPSmain").transform.rotation.eulerAngles.x, 1);
        // The camera only turns, so its position change is zero frame after frame.
        TouchScreenController aim = Get("Player").GetComponent<TouchScreenController>();
        // The sum of two magnitudes is zero only if both are zero, so one assertion covers both
        // frames.
        float moved = aim.positionDif.magnitude;
        Do("wait 0.02");
        Assert.Equal(0f, moved + aim.positionDif.magnitude);
    }

    [Fact]
    public void FireSpendsABulletAndAHitPaysForThePartAndKills()
    {
        Mission(1, false);
        // Five seconds take the mission well past its one-second logo before aiming.
        Do("wait 5");
        // A body hit is expected to spend one bullet, 5 to 4, to pay 50 gold, 50 to 100, and 40
        // diamonds, 10 to 50, to drop the targets from 2 to 1 and to hide the enemy.
        FireAt("Level1/Enemy1/Body");
        Assert.Equal(4, GlobalScripts.PlayerBullet);
        Assert.Equal(1, GlobalScripts.BodyShootCount);
        Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(50, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal(1, GlobalScripts.LevelTargetCount);
        Assert.False(Shown("Level1/Enemy1"));
    }

    [Fact]
    public void FireRulesForHeadLegMissNoBulletAndDisabled()
    {
        Mission(1, false);
        Do("wait 5");
        // A head hit pays 70 gold: 50 becomes 120.
        FireAt("Level1/Enemy1/Head");
        Assert.Equal(1, GlobalScripts.HeadShootCount);
        Assert.Equal(120, PlayerPrefs.GetInt("Gold"));
        // Dragging -60 units tilts the aim 45 degrees up, away from the enemies, so the shot
        // spends a bullet but pays and kills nothing.
        Do("drag 0 -60", "wait 1", "click PlayerCntrlr.Fire");
        Assert.Equal(3, GlobalScripts.PlayerBullet);
        Assert.Equal(120, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, GlobalScripts.LevelTargetCount);
        AimAt("Level1/Enemy2/Leg");
        // With the fire component disabled, a click must not spend a bullet.
        Get("Player").GetComponent<PlayerCntrlr>().enabled = false;
        Do("click PlayerCntrlr.Fire");
        Assert.Equal(3, GlobalScripts.PlayerBullet);
        Get("Player").GetComponent<PlayerCntrlr>().enabled = true;
        // With no bullets, firing does nothing and records no leg hit.
        GlobalScripts.PlayerBullet = 0;
        Do("click PlayerCntrlr.Fire");
        Assert.Equal(0, GlobalScripts.PlayerBullet);
        Assert.Equal(0, GlobalScripts.LegsShootCount);
        // The last bullet hits the leg. It pays 30 gold, 120 to 150, sets PlayerLastBullet and
        // spawns the kill-cam bullet, so Enemy2 is still shown while that bullet flies.
        GlobalScripts.PlayerBullet = 1;
        Do("click PlayerCntrlr.Fire");
        Assert.Equal(1, GlobalScripts.LegsShootCount);
        Assert.Equal(150, PlayerPrefs.GetInt("Gold"));
        Assert.True(GlobalScripts.PlayerLastBullet);
        Assert.True(Shown("AS_Bullet 1(Clone)"));
        Assert.True(Shown("Level1/Enemy2"));
    }

    [Fact]
    public void LastEnemyKillCamEndsInTheSuccessPanel()
    {
        Mission(2, false);
        Do("wait 5");
        FireAt("Level2/Enemy1/Head");
        // The last enemy far off, hit with the last bullet: no blood while the bullet is still
        // far, and no out-of-ammo fail.
        Get("Level2/Enemy2").transform.localPosition = new Vector3(1.5f, 0f, 60f);
        GlobalScripts.PlayerBullet = 1;
        FireAt("Level2/Enemy2/Body");
        // Seven waits in, the kill cam holds the time scale at 0.1. The bullet is still far off,
        // so there is no blood and no success panel yet.
        Do("wait 7");
        Assert.Equal(0.1f, Time.timeScale);
        Assert.DoesNotContain(Engine.All(), g => g.name == "Blood(Clone)");
        Assert.False(Shown("Canvas/Success Panel"));
        // Twenty-five waits later the bullet has arrived. The dead view is shown, the time scale
        // is back at 1, and the panel lists 70 for the earlier head shot and 50 for this body
        // shot; the 120 gold is their sum.
        Do("wait 25");
        Assert.False(Shown("Canvas/Failed Panel"));
        Assert.True(Shown("Level2/Enemy2/Dead View"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("Canvas/Success Panel"));
        Assert.Equal("70", Text("Canvas/Success Panel/HeadShot"));
        Assert.Equal("50", Text("Canvas/Success Panel/Body"));
        Assert.Equal("0", Text("Canvas/Success Panel/Leg"));
        Assert.Equal("80", Text("Canvas/Success Panel/Objective"));
        Assert.Equal("120", Text("Canvas/Success Panel/Gold"));
        Assert.Equal("You better UPGRADE your sniper rifle for the next mission!", Text("Canvas/Congrats Panel/Text"));
        // A kill-cam bullet that never meets the enemy still ends the slow motion.
        Mission(1, false);
        Do("wait 5");
        FireAt("Level1/Enemy1/Body");
        FireAt("Level1/Enemy2/Body");
        // Every box on the enemy and its parts is disabled, so the kill-cam bullet has nothing to
        // meet.
        foreach (BoxCollider part in Get("Level1/Enemy2").GetComponentsInChildren<BoxCollider>())
        {
            part.enabled = false;
        }
        Do("wait 101");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EndPanelButtonsMoveOnReplayOrGoBackToTheMenu()
    {
        Mission(1);
        // Next level moves both level_num and the level index to 1 and returns to gun selection.
        // Continue followed by Replay then goes through the loading scene again into mission two.
        Do("click GameUI.Next_Level", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("level_num"));
        Assert.Equal(1, GlobalScripts.CurrLevelIndex);
        Assert.True(Shown("Canvas/GunSelection"));
        Do("click Selectmanage.Continue_Button", "wait 0.1", "click GameUI.Replay_Button");
        Assert.Equal(1, Engine.scene);
        Do("wait 0.1");
        Assert.Equal("Mission 02", Text("Canvas/Every Panel/Mission"));
        // Going to the main menu from the pause panel must undo the pause's time scale of 0.
        Do("click GameUI.StopFunc", "click GameUI.Main_Button");
        Assert.Equal(0, Engine.scene);
        Assert.Equal(1f, Time.timeScale);
        // Mission ten is the last one, so Next level is expected to leave level_num at 9 rather
        // than move it past.
        Mission(10);
        Do("click GameUI.Next_Level");
        Assert.Equal(9, PlayerPrefs.GetInt("level_num"));
        Do("click Selectmanage.Continue_Button", "wait 0.1", "click GameUI.Menu_Button");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void TimeLimitFailsTheMissionWithDiamondsForKillsOnly()
    {
        Mission(1, false);
        Do("wait 5");
        // The leg hit uses the first bullet, and 356 more seconds run past the time limit. The
        // fail panel is expected to show the leg's 30 gold, the objective of 80 and 40 diamonds.
        FireAt("Level1/Enemy1/Leg");
        Do("wait 356");
        Assert.True(Shown("Canvas/Failed Panel"));
        Assert.Equal("30", Text("Canvas/Failed Panel/Leg"));
        Assert.Equal("30", Text("Canvas/Failed Panel/Gold"));
        Assert.Equal("80", Text("Canvas/Failed Panel/Objective"));
        Assert.Equal("40", Text("Canvas/Failed Panel/Diamonds"));
        Assert.Contains("ad: show interstitial-gameplay-end", log.ToString());
    }

    [Fact]
    public void OutOfAmmoTurnsFireOffAndFailsTwoSecondsLater()
    {
        Mission(1);
        // This spends all five of mission one's bullets, after which the fire button is no longer
        // interactable.
        for (int i = 0; i < 5; i++)
        {
            Do("click PlayerCntrlr.Fire");
        }
        Assert.False(Get("Canvas/Control Panel/FireButton").GetComponent<Button>().interactable);
        // The fail panel is expected after 1.9 seconds but by 2.1.
        Do("wait 1.9");
        Assert.False(Shown("Canvas/Failed Panel"));
        Do("wait 0.2");
        Assert.True(Shown("Canvas/Failed Panel"));
    }

    [Fact]
    public void BulletShopPausesAndABuyAddsBulletsAndRearmsFire()
    {
        Mission(1);
        GlobalScripts.PlayerBullet = 0;
        // The shop pauses the game at time scale 0. Buying b1 with the starting 10 diamonds
        // changes nothing.
        Do("wait 0.1", "click PlayerManage.BulletInAppController", "click PlayerManage.BuyBulletInApp b1");
        Assert.True(Shown("Canvas/Bullet Shop"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0, GlobalScripts.PlayerBullet);
        PlayerPrefs.SetInt("Diamond", 400);
        // 400 diamonds leaving 50 puts b1 at 350 for 10 bullets, shown as [10/10]. The buy also
        // re-arms fire, closes the shop and restores time.
        Do("click PlayerManage.BuyBulletInApp b1");
        Assert.Equal(10, GlobalScripts.PlayerBullet);
        Assert.Equal("[10/10]", Text("Canvas/Every Panel/BulletCount"));
        Assert.Equal(50, PlayerPrefs.GetInt("Diamond"));
        Assert.True(Get("Canvas/Control Panel/FireButton").GetComponent<Button>().interactable);
        Assert.False(Shown("Canvas/Bullet Shop"));
        Assert.Equal(1f, Time.timeScale);
        // The shop controller toggles: a second click closes what the first opened and leaves the
        // time scale at 1.
        Do("click PlayerManage.BulletInAppController", "click PlayerManage.BulletInAppController");
        Assert.False(Shown("Canvas/Bullet Shop"));
        Assert.Equal(1f, Time.timeScale);
        // With bullets restored, the two-second out-of-ammo fail must not come.
        Do("wait 2.1");
        Assert.False(Shown("Canvas/Failed Panel"));
    }

    [Fact]
    public void PauseStopsTimeSoundAndInputUntilResume()
    {
        Mission(1);
        // Pausing shows its panel, hides the HUD, sets time and listener volume to 0 and disables
        // input; Resume restores each of these.
        Do("click GameUI.StopFunc");
        Assert.True(Shown("Canvas/Pause Panel"));
        Assert.False(Shown("Canvas/Every Panel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(Get("Player").GetComponent<FPSInputControllerMobile>().enabled);
        Do("click GameUI.Resume_Button");
        Assert.False(Shown("Canvas/Pause Panel"));
        Assert.True(Shown("Canvas/Every Panel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Get("Player").GetComponent<FPSInputControllerMobile>().enabled);
    }

    [Fact]
    public void BoostShopTakesGoldSavesTheBoostAndTurnsItOn()
    {
        Mission(1);
        // The auto-spotter shop hides the control panel and pauses the game. Buying with 50 gold
        // changes nothing.
        Do("click PlayerManage.AutoSpotr_SlowMotion Auto", "click PlayerManage.BuyAutoSpotr_SlowMotion Auto");
        Assert.True(Shown("Canvas/AutoSpotr Shop"));
        Assert.False(Shown("Canvas/Control Panel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("Auto"));
        PlayerPrefs.SetInt("Gold", 2000);
        // 2000 gold leaving 500 puts the auto-spotter at 1500. It is saved as the Auto flag, turns
        // GlobalScripts.AutoSpotr on and hides the dummy button.
        Do("click PlayerManage.BuyAutoSpotr_SlowMotion Auto");
        Assert.Equal(500, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("Auto"));
        Assert.True(GlobalScripts.AutoSpotr);
        Assert.False(Shown("Canvas/Control Panel/AutoSpotrDummy"));
        Assert.False(Shown("Canvas/AutoSpotr Shop"));
        Assert.Equal(1f, Time.timeScale);
        // Backing out of the slow-motion shop without buying brings back the control panel and
        // time scale 1.
        Do("click PlayerManage.AutoSpotr_SlowMotion Slow", "click PlayerManage.BuyAutoSpotr_SlowMotionBack");
        Assert.False(Shown("Canvas/SlowMotion Shop"));
        Assert.True(Shown("Canvas/Control Panel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ThermalViewRecoloursAndRunsOutUsingACharge()
    {
        Mission(4);
        // The thermal view shows its overlay, enables noise and depth of field on the camera, and
        // tints enemy materials red and other things green.
        Do("click GameUI.ThermalEffectControl");
        Assert.True(Shown("Player/FPSmain/FPSCamera/Thermal Overlay"));
        Assert.True(Get("Player/FPSmain/FPSCamera").GetComponent<NoiseAndGrain>().enabled);
        Assert.True(Get("Player/FPSmain/FPSCamera").GetComponent<DepthOfFieldDeprecated>().enabled);
        ThermalControl thermal = Get("GameManagerScripts/ThermalControl").GetComponent<ThermalControl>();
        Assert.Equal(Color.red, thermal.materialEnemy[0].color);
        Assert.Equal(Color.green, thermal.Things[0].color);
        // After 30.5 seconds the view has run out, the colours are white again, and one of the
        // three charges is spent, leaving 2.
        Do("wait 30.5");
        Assert.False(GlobalScripts.ThermalEffect);
        Assert.False(Shown("Player/FPSmain/FPSCamera/Thermal Overlay"));
        Assert.Equal(Color.white, thermal.materialEnemy[0].color);
        Assert.Equal(2, GlobalScripts.ThermalCount);
        Assert.Equal("You will be able to use this thermal effect only THREE times in this mission", Text("Canvas/Every Panel/BoostInfo"));
        // The boost message is expected to clear five seconds later.
        Do("wait 5");
        Assert.Equal("", Text("Canvas/Every Panel/BoostInfo"));
        // Spotters switched off for good, then a last-bullet shot still ends the thermal view.
        Do("click GameUI.ThermalEffectControl", "click GameUI.AutoSpotr", "wait 0.1", "click ThermalControl.autospotrOff", "wait 0.1");
        // Setting the last-bullet flag by hand, with the spotters already switched off, must end
        // the thermal view without a MissingReferenceException in the log.
        GlobalScripts.PlayerLastBullet = true;
        Do("wait 0.1");
        Assert.DoesNotContain("MissingReferenceException", log.ToString());
        Assert.False(GlobalScripts.ThermalEffect);
    }

    [Fact]
    public void SpotterAndSlowMotionRunOutOnTheirTimers()
    {
        Mission(1);
        // One spotter charge and one slow-motion charge are used: both spotters are shown, the
        // toggle reads ON, and the windmill slows to 1.5.
        Do("click GameUI.AutoSpotr", "click GameUI.EnvSlowMotion", "wait 0.1");
        Assert.True(Shown("Spotters/Spotter1") && Shown("Spotters/Spotter2"));
        Assert.Equal("ON", Text("Canvas/Every Panel/AutoSpotrToggle"));
        Assert.Equal("You will be able to use slow-motion effect only TWO times in this mission", Text("Canvas/Every Panel/BoostInfo"));
        Assert.Equal(1.5f, Get("Environment/Windmill").GetComponent<Rotatiion>().speed);
        // After 30 seconds both have run out: the spotters are hidden, the toggle reads OFF, the
        // windmill is back at 5, and each count is down by one to 1.
        Do("wait 30");
        Assert.False(Shown("Spotters/Spotter1"));
        Assert.Equal("OFF", Text("Canvas/Every Panel/AutoSpotrToggle"));
        Assert.Equal(5f, Get("Environment/Windmill").GetComponent<Rotatiion>().speed);
        Assert.Equal(1, GlobalScripts.AutoSpotrCount);
        Assert.Equal(1, GlobalScripts.SlowMotionCount);
    }

    [Fact]
    public void BoostChargesAreThreeFromMissionEightAndTheLastIsMarkedSpent()
    {
        Mission(8);
        Do("click GameUI.AutoSpotr");
        Assert.Equal("You will be able to use auto-spotter only THREE times in this mission", Text("Canvas/Every Panel/BoostInfo"));
        // These five clicks follow the first one, and the count is expected to stop at -1, which
        // marks the last charge as spent.
        for (int i = 0; i < 5; i++)
        {
            Do("click GameUI.AutoSpotr");
        }
        Assert.Equal(-1, GlobalScripts.AutoSpotrCount);
    }

    [Fact]
    public void HealBoxRestoresFullHealth()
    {
        Mission(5);
        // Health 20 is expected back at 100 after the heal box, with the bar full.
        GlobalScripts.damage_player = 20f;
        Do("click PlayerManage.HealBoxController");
        Assert.Equal(100f, GlobalScripts.damage_player);
        Assert.Equal(1f, Get("Canvas/Every Panel/HealthBar").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void SoldiersTurnTakeTheirPoseShootAndTheFinalShotFails()
    {
        Mission(3);
        // Half a second in, mission three's first soldier has turned to a yaw of 174.3 and is
        // aiming. The second sits, with its head box disabled so a head shot cannot hit it.
        Do("wait 0.5");
        Assert.Equal(174.3f, Get("Level3/Enemy1").transform.rotation.eulerAngles.y, 0);
        Assert.Equal("Aiming", Get("Level3/Enemy1").GetComponent<Animation>().current);
        Assert.Equal("sit", Get("Level3/Enemy2").GetComponent<Animation>().current);
        Assert.False(Get("Level3/Enemy2/Head").GetComponent<BoxCollider>().enabled);
        // Four seconds later the first soldier shoots and its bullet spawns.
        Do("wait 4");
        Assert.Equal("shoot", Get("Level3/Enemy1").GetComponent<Animation>().current);
        Assert.True(Shown("Enemy Bullet(Clone)"));
        // The player far off: no blood while the final shot is still far.
        Get("Player").transform.position = new Vector3(200f, 1f, -50f);
        // Low health makes the next enemy shot the final one. The loop polls in 0.02-second steps
        // until that bullet exists.
        GlobalScripts.damage_player = 10f;
        while (!Engine.All().Any(g => g.name == "Enemy Bullet Final(Clone)"))
        {
            Do("wait 0.02");
        }
        // Seven waits in, the slow motion holds at 0.1, the controls are hidden, and there is no
        // blood while the shot is still far off.
        Do("wait 7");
        Assert.False(Shown("Canvas/Control Panel"));
        Assert.Equal(0.1f, Time.timeScale);
        Assert.DoesNotContain(Engine.All(), g => g.name == "Blood(Clone)");
        // Sixteen more waits: health 0, a death animation, the death view and the fail panel.
        Do("wait 16");
        Assert.Equal(0f, GlobalScripts.damage_player);
        Assert.StartsWith("death", Get("Player/FPSmain/Body").GetComponent<Animation>().current);
        Assert.True(Shown("Player/FPSmain/Death View"));
        Assert.True(Shown("Canvas/Failed Panel"));
        // Mission four's first soldier takes the sitting pose.
        Mission(4);
        Assert.Equal("sit", Get("Level4/Enemy1").GetComponent<Animation>().current);
    }

    [Fact]
    public void TigersWalkStopNearThePlayerTurnAndWalkOnWhenItLeaves()
    {
        Mission(1);
        // Mission one's first tiger walks under CharterScript and starts short of z 12.
        Assert.True(Get("Level1/Enemy1").GetComponent<CharterScript>().enabled);
        Assert.True(Get("Level1/Enemy1").transform.position.z < 12f);
        // After four seconds it has stopped near the player, with its walking script off, and
        // faces a yaw of 168.1.
        Do("wait 4");
        Assert.False(Get("Level1/Enemy1").GetComponent<CharterScript>().enabled);
        Assert.Equal(168.1f, Get("Level1/Enemy1").transform.rotation.eulerAngles.y, 0);
        // A rotation reset by hand is turned back within a second, so the facing is kept up while
        // the tiger stands.
        Get("Level1/Enemy1").transform.rotation = Quaternion.identity;
        Do("wait 1");
        Assert.Equal(168.1f, Get("Level1/Enemy1").transform.rotation.eulerAngles.y, 0);
        // Moving the player back to z -20 makes the tiger walk again within 0.1 seconds.
        Get("Player").transform.position = new Vector3(0f, 1f, -20f);
        Do("wait 0.1");
        Assert.True(Get("Level1/Enemy1").GetComponent<CharterScript>().enabled);
    }

    [Fact]
    public void RayControllerFlagsWhileARayMeetsThePlayer()
    {
        Mission(3);
        RayController rays = Get("Level3/Enemy1").GetComponent<RayController>();
        // Mission three's soldier flags a ray on the player from the start. Moving the player off
        // to x 250 clears the flag within 0.1 seconds.
        Assert.True(rays.RayFlg);
        Get("Player").transform.position = new Vector3(250f, 1f, 0f);
        Do("wait 0.1");
        Assert.False(rays.RayFlg);
        // In front but past the rays' length.
        Get("Player").transform.position = new Vector3(199f, 1f, -15f);
        Do("wait 1");
        Assert.False(rays.RayFlg);
    }

    [Fact]
    public void KillCountCuesMuteTheMusicForTheClip()
    {
        Mission(1, false);
        Do("wait 5");
        FireAt("Level1/Enemy1/Body");
        // The first of two kills plays the one-left cue and mutes the music, which is back at 1
        // after 2.1 seconds; the second kill plays the all-killed cue.
        Assert.Contains("sound: one enemy left", log.ToString());
        Assert.Equal(0f, Get("Audio/Music").GetComponent<AudioSource>().volume);
        Do("wait 2.1");
        Assert.Equal(1f, Get("Audio/Music").GetComponent<AudioSource>().volume);
        FireAt("Level1/Enemy2/Body");
        Assert.Contains("sound: all enemies killed", log.ToString());
    }

    [Fact]
    public void GuiScaleScalesInsetsOffsetsAndFontsToTheScreen()
    {
        Mission(1, false);
        // The crosshair's 64-pixel inset is centred on its anchor, running from -32 to +32 on each
        // axis.
        Assert.Equal("(x:-32.00, y:-32.00, width:64.00, height:64.00)", Get("GUI/Crosshair").GetComponent<GUITexture>().pixelInset.ToString());
        GUIText hint = Get("GUI/Hint").GetComponent<GUIText>();
        Assert.Equal("(20.00, 40.00)", hint.pixelOffset.ToString());
        Assert.Equal(30, hint.fontSize);
    }

    [Fact]
    public void GizmosDrawThePathLines()
    {
        Mission(1, false);
        StringWriter output = new StringWriter();
        TextWriter standard = Console.Out;
        // Standard output is swapped to capture the single line that the gizmos command prints for
        // mission one's path, from z 12 to z 3 at x -1, then put back.
        Console.SetOut(output);
        Do("gizmos");
        Console.SetOut(standard);
        Assert.Equal("line (-1.00, 0.00, 12.00) -> (-1.00, 0.00, 3.00)" + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void DeadCameraLooksAtThePlayerAndIsPinnedWhileDead()
    {
        Mission(1, false);
        Transform dead = Get("Dead Camera").transform;
        Assert.Equal("(100.00, 101.00, 10.00)", dead.position.ToString());
        Assert.Equal("(44.86, 264.29, 0.00)", dead.rotation.eulerAngles.ToString());
        // With deadfalg off, the camera still turns after the player. From (100, 101, 10) to a
        // player at (0, 1, 50) the direction is (-100, -100, 40), and atan2(-100, 40) is -68.2
        // degrees, read as a yaw of 291.8, while the position stays where it was.
        dead.GetComponent<cameraLookAt>().deadfalg = false;
        Get("Player").transform.position = new Vector3(0f, 1f, 50f);
        Do("wait 0.1");
        Assert.Equal("(100.00, 101.00, 10.00)", dead.position.ToString());
        Assert.Equal(291.8f, dead.rotation.eulerAngles.y, 0);
    }
}
