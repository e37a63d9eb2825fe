/*
 * Builds the scenes in code. Register stores one builder per scene index in Engine.scenes, and
 * each builder makes GameObjects with Make, adds the scripts and fills their public fields
 * directly. Objects that the scripts reveal later start inactive. Sounds and materials are bare
 * objects that carry only a name or a length. Mission sets up the player rig, the bullet prefabs,
 * the UI panels and ten levels of two enemies each, with the levels spaced 100 units apart along
 * x.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The scenes, built in code in their plainest form: only the objects the scripts look up or have
/// assigned, blank placeholders for art, and plain lengths for clips and animations.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Scene 0 is the one Launch loads first. No builder is set for index 2.
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Loading;
        Engine.scenes[3] = Mission;
    }

    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        // With no position given, the object sits at its parent's origin.
        return Make(name, parent, 0f, 0f, 0f, active);
    }

    static GameObject Make(string name, GameObject parent, float x, float y, float z, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            // The parent is set before localPosition so that the position is relative to the
            // parent.
            g.transform.parent = parent.transform;
        }
        g.transform.localPosition = new Vector3(x, y, z);
        // Inactive objects stay in the hierarchy, but Host's Show and Click skip them because both
        // filter on activeInHierarchy.
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        // Each label gets its own new child object.
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Press(string name, GameObject parent)
    {
        GameObject g = Make(name, parent);
        // The Image comes with every button, so Show prints both fill= and interactable= for it.
        g.AddComponent<Image>();
        return g.AddComponent<Button>();
    }

    static AudioClip Clip(string name, float length)
    {
        // A clip has only a name and a length; it holds no audio data.
        return new AudioClip { name = name, length = length };
    }

    static void Menu()
    {
        GameObject canvas = Make("Canvas", null);
        Selectmanage menu = Make("Menu", null).AddComponent<Selectmanage>();
        // The menu's sound source sits on the Menu object itself.
        menu.audio1 = menu.gameObject.AddComponent<AudioSource>();
        menu.buttonSound = Clip("click", 0.2f);
        menu.panelStart = Make("StartPanel", canvas, false);
        menu.panelExit = Make("ExitPanel", canvas, false);
        menu.LevelSelection = Make("LevelSelection", canvas, false);
        // Ten level buttons named 1 to 10 sit under the level selection panel.
        for (int i = 1; i <= 10; i++)
        {
            Make(i.ToString(), menu.LevelSelection).AddComponent<UIButton>();
        }
        menu.GunSelection_panal = Make("GunSelection", canvas, false);
        // Each tab, named as it stands, gets a Highlight image child.
        foreach (string tab in new[] { "SnipperRifle", "Asselt Rifles", "Shot Gun", "Machine Gun" })
        {
            Make("Highlight", Make(tab, menu.GunSelection_panal)).AddComponent<Image>();
        }
        Press("SelectBtn", menu.GunSelection_panal);
        Press("Buybutton", menu.GunSelection_panal);
        // prices holds the main gun panel's tags in the order AR1, SG1, MG1. Each tag starts
        // inactive and shows its price as text.
        menu.prices = new[] { Price("AR1", "700", menu.GunSelection_panal), Price("SG1", "800", menu.GunSelection_panal), Price("MG1", "1000", menu.GunSelection_panal) };
        menu.SniperRifle_panal = Category("SniperRifle", canvas);
        menu.AssaultRifle_panal = Category("AssaultRifle", canvas);
        menu.ShotGun_panal = Category("ShotGun", canvas);
        menu.MachineGun_panal = Category("MachineGun", canvas);
        // prices1 holds seven tags spread over the four category panels, in the order SR2, AR1,
        // AR2, SG1, SG2, MG1, MG2.
        menu.prices1 = new[]
        {
            Price("SR2", "400", menu.SniperRifle_panal), Price("AR1", "300", menu.AssaultRifle_panal),
            Price("AR2", "1450", menu.AssaultRifle_panal), Price("SG1", "400", menu.ShotGun_panal),
            Price("SG2", "1200", menu.ShotGun_panal), Price("MG1", "500", menu.MachineGun_panal),
            Price("MG2", "800", menu.MachineGun_panal)
        };
        menu.BuyPanel = Make("BuyPanel", canvas, false);
        menu.BuyGoldPanel = Make("BuyGoldPanel", canvas, false);
        menu.BuyDiamoadPanel = Make("BuyDiamondPanel", canvas, false);
        menu.Gold = Label("Gold", canvas);
        menu.Diamonds = Label("Diamonds", canvas);
        GameObject models = Make("GunModels", null);
        // Eight gun models are made in this order, SR1 first, all active and under GunModels.
        menu.Guns = new[] { "SR1", "SR2", "AR1", "AR2", "SG1", "SG2", "MG1", "MG2" }.Select(n => Make(n, models)).ToArray();
    }

    static GameObject Price(string gun, string price, GameObject parent)
    {
        // A tag is named "Price " plus the gun code. The same code under two panels therefore
        // gives two objects with equal names but different paths.
        GameObject tag = Make("Price " + gun, parent, false);
        tag.AddComponent<Text>().text = price;
        return tag;
    }

    static GameObject Category(string name, GameObject canvas)
    {
        GameObject panel = Make(name, canvas, false);
        Press("SelectBtn", panel);
        Press("Buybutton", panel);
        // Gun1's Tik image is enabled and Gun2's is disabled, so Show lists Gun2's Tik with
        // disabled:Image.
        Make("Tik", Make("Gun1", panel)).AddComponent<Image>();
        Make("Tik", Make("Gun2", panel)).AddComponent<Image>().enabled = false;
        return panel;
    }

    static void Loading()
    {
        Make("Loading", null).AddComponent<LoadingScropt>();
    }

    static void Mission()
    {
        // This object holds the manager scripts: GameUI, PlayerManage, SoundinGame, ThermalControl
        // and EnvManager.
        GameObject managers = Make("GameManagerScripts", null);
        GameUI ui = Make("GameUIManager", managers).AddComponent<GameUI>();
        PlayerManage manage = Make("PlayerManager", managers).AddComponent<PlayerManage>();
        GameObject canvas = Make("Canvas", null);

        // The player stands at y 1 with a 1 by 2 by 1 box, so its collider spans y 0 to 2.
        GameObject player = Make("Player", null, 0f, 1f, 0f);
        player.tag = "Player";
        player.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
        player.AddComponent<FPSInputControllerMobile>();
        PlayerCntrlr fire = player.AddComponent<PlayerCntrlr>();
        // PlayerCntrlr starts disabled, so Fire returns at once until something enables it.
        fire.enabled = false;
        TouchScreenController aim = player.AddComponent<TouchScreenController>();
        // Aim reads touches only inside Host.AimArea, the same rect whose centre Host's drag
        // command touches.
        aim.touchAim = new TouchScreenVal(Host.AimArea);
        // FPSmain sits 0.6 above the player, at world y 1.6, and carries the aim ray. PlayerCntrlr
        // reads it as the player's child 0, so it must stay the first child made under Player.
        GameObject fpsMain = Make("FPSmain", player, 0f, 0.6f, 0f);
        fpsMain.AddComponent<PlayerRayController>();
        aim.PlayerCamera = fpsMain;
        GameObject fpsCamera = Make("FPSCamera", fpsMain);
        fpsCamera.AddComponent<Camera>();
        // Both effects start disabled, so Show lists them as disabled.
        fpsCamera.AddComponent<NoiseAndGrain>().enabled = false;
        fpsCamera.AddComponent<DepthOfFieldDeprecated>().enabled = false;
        Make("Thermal Overlay", fpsCamera, false);
        Make("Gun Camera", fpsMain).AddComponent<Camera>();
        Make("Gun View", fpsMain);
        Make("Hands", fpsMain);
        // Body holds three one-second death clips.
        Animation body = Make("Body", fpsMain).AddComponent<Animation>();
        foreach (string clip in new[] { "death", "death1", "death2" })
        {
            body.AddClip(clip, 1f);
        }
        Make("Death View", fpsMain, false);

        // Blood is made once and is shared by both slow-motion bullets.
        GameObject blood = Engine.Prefab(Make("Blood", null));
        // PlayerCntrlr.Fire spawns a copy of this prefab, aimed at the ray's hit point, only when
        // one target is left.
        GameObject killCam = Engine.Prefab(Make("AS_Bullet 1", null));
        SlowMotionController slow = killCam.AddComponent<SlowMotionController>();
        slow.Blood = blood;
        slow.length = 1f;
        slow.DecayDuration = 1f;
        killCam.AddComponent<Rigidbody>();
        killCam.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        fire.PlayerBulletPrefeb = killCam;
        // The final enemy bullet and the plain one are handed to every soldier's turret, as
        // EnemyBulletPrefeb and EnemyBulletDefault.
        GameObject finalShot = Engine.Prefab(Make("Enemy Bullet Final", null));
        SlowMotionEnemyBullet enemyShot = finalShot.AddComponent<SlowMotionEnemyBullet>();
        enemyShot.Blood = blood;
        enemyShot.length = 1f;
        enemyShot.DecayDuration = 1f;
        finalShot.AddComponent<Rigidbody>();
        finalShot.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        Make("Bullet", finalShot);
        Make("Trail", finalShot);
        // The plain enemy bullet has no components of its own.
        GameObject shot = Engine.Prefab(Make("Enemy Bullet", null));

        GameObject control = Make("Control Panel", canvas);
        manage.ControlPanel = control;
        manage.FireButton = Press("FireButton", control);
        manage.slowMotionButton = Press("SlowMotionButton", control);
        manage.AutoSpotrButton = Press("AutoSpotrButton", control);
        manage.ThermalButton = Press("ThermalButton", control);
        // ThermalBtn is the ThermalButton's own object, hidden at start, so the button is inactive
        // even though the field is set.
        manage.ThermalBtn = manage.ThermalButton.gameObject;
        manage.ThermalBtn.SetActive(false);
        manage.slowMotionButtonDumy = Press("SlowMotionDummy", control);
        manage.AutoSpotrButtonDumy = Press("AutoSpotrDummy", control);
        GameObject every = Make("Every Panel", canvas);
        ui.Every_Panel = every;
        ui.enemycount = Label("EnemyCount", every);
        ui.BulletCount = Label("BulletCount", every);
        ui.uiLabel_other = Label("Time", every);
        ui.player_healthbar = Make("HealthBar", every).AddComponent<Image>();
        // PlayerManage and GameUI share the same health bar object.
        manage.healthBar = ui.player_healthbar.gameObject;
        ui.HitInfo = Label("HitInfo", every);
        ui.Auto_Slow_Info = Label("BoostInfo", every);
        ui.AutoSpotrText = Label("AutoSpotrTime", every);
        ui.SlowEnvText = Label("SlowMotionTime", every);
        ui.ThermalText = Label("ThermalTime", every);
        // This toggle label starts as "OFF"; the other labels start empty.
        ui.AutoSpotrTextTogl = Label("AutoSpotrToggle", every, "OFF");
        ui.AlertMsg = Label("Alert", every);
        manage.MissionLable = Label("Mission", every);
        manage.TotalGold = Label("Gold", every);
        manage.TotalDiamonds = Label("Diamonds", every);
        ui.Map = Make("Map", canvas);
        ui.infoPanel = Make("Info Panel", canvas, false);
        ui.Pause_Panel = Make("Pause Panel", canvas, false);
        ui.Dead_Panel = Make("Dead Panel", canvas, false);
        // The success and failed panels each get six labels with the same names, so their paths
        // differ only by panel.
        GameObject success = Make("Success Panel", canvas, false);
        ui.Succes_Panel = success;
        ui.HeadShotBouns = Label("HeadShot", success);
        ui.leg = Label("Leg", success);
        ui.body = Label("Body", success);
        ui.objective = Label("Objective", success);
        ui.totlDiamonds = Label("Diamonds", success);
        ui.totalGold = Label("Gold", success);
        GameObject failed = Make("Failed Panel", canvas, false);
        ui.Failed_Panal = failed;
        ui.FailHeadShotBouns = Label("HeadShot", failed);
        ui.Failleg = Label("Leg", failed);
        ui.Failbody = Label("Body", failed);
        ui.Failobjective = Label("Objective", failed);
        ui.FailtotlDiamonds = Label("Diamonds", failed);
        ui.FailtotalGold = Label("Gold", failed);
        ui.CongratsPanel = Make("Congrats Panel", canvas, false);
        ui.Congratstext = Label("Text", ui.CongratsPanel);
        // The object named "End Backdrop" fills the GamePlayPlayer field.
        ui.GamePlayPlayer = Make("End Backdrop", canvas, false);
        ui.Hand = Make("Hand", canvas);
        ui.sprite_logo = Make("Logo", canvas);
        manage.BulletInApp = Make("Bullet Shop Button", canvas);
        manage.BulletInAppPanel = Make("Bullet Shop", canvas, false);
        manage.AutoSpotrPanel = Make("AutoSpotr Shop", canvas, false);
        manage.TotalGoldAuto = Label("Gold", manage.AutoSpotrPanel);
        manage.SlowMotionPanel = Make("SlowMotion Shop", canvas, false);
        manage.TotalGoldSlow = Label("Gold", manage.SlowMotionPanel);

        GameObject audio = Make("Audio", null);
        // Music and Voice are shared between GameUI and SoundinGame, while Effects is used only by
        // GameUI.
        AudioSource music = Make("Music", audio).AddComponent<AudioSource>();
        AudioSource voice = Make("Voice", audio).AddComponent<AudioSource>();
        ui.audio1 = music;
        ui.buttonSound = Clip("click", 0.2f);
        ui.otherAudioSource = Make("Effects", audio).AddComponent<AudioSource>();
        ui.otherAudioSource1 = voice;
        // Ten three-second intro clips are made, with index 0 for mission 1.
        ui.SoundLevels = Enumerable.Range(1, 10).Select(i => Clip("mission " + i + " intro", 3f)).ToArray();
        SoundinGame cues = Make("SoundinGame", managers).AddComponent<SoundinGame>();
        cues.SoundLevels = new[] { Clip("one enemy left", 2f), Clip("all enemies killed", 2f) };
        cues.otherAudioSource = music;
        cues.otherAudioSource1 = voice;
        // Each of the three boosts is given 30.
        ui.AutoSpotrTime = 30f;
        ui.SlowMotionTime = 30f;
        ui.ThermalTime = 30f;

        ui.cMainCamera = Make("Main Camera", null);
        ui.cMainCamera.AddComponent<Camera>();
        manage.MainCam = ui.cMainCamera;
        manage.Player = player;
        ui.Player = player;
        // The dead camera sits at (0, 5, -10) and points its cameraLookAt at the player, with
        // deadfalg set.
        ui.deadCamera = Make("Dead Camera", null, 0f, 5f, -10f);
        ui.deadCamera.AddComponent<Camera>();
        cameraLookAt deadLook = ui.deadCamera.AddComponent<cameraLookAt>();
        deadLook.Airplane = player;
        deadLook.deadfalg = true;

        ThermalControl thermal = Make("ThermalControl", managers).AddComponent<ThermalControl>();
        // The thermal materials are bare Materials that carry only a name.
        thermal.materialEnemy = new[] { new Material { name = "enemy" } };
        thermal.Things = new[] { new Material { name = "scene" } };
        GameObject spotters = Make("Spotters", null);
        // Both spotters start inactive under Spotters.
        thermal.AutoSpotr = new[] { Make("Spotter1", spotters, false), Make("Spotter2", spotters, false) };
        GameObject world = Make("Environment", null);
        EnvManager env = Make("EnvManager", managers).AddComponent<EnvManager>();
        // Each level's own environment starts inactive, while the Env7Off, Env8Off and Env9Off
        // objects start active; EnvManager flips these for the current level.
        env.Level4Env = new[] { Make("Env4", world, false) };
        env.Level5Env = new[] { Make("Env5", world, false) };
        env.Level6Env = new[] { Make("Env6", world, false) };
        env.Level7Env = new[] { Make("Env7", world, false) };
        env.Level7EnvFalse = new[] { Make("Env7Off", world) };
        env.Level8Env = new[] { Make("Env8", world, false) };
        env.Level8EnvFalse = new[] { Make("Env8Off", world) };
        env.Level9Env = new[] { Make("Env9", world, false) };
        env.Level9EnvFalse = new[] { Make("Env9Off", world) };
        env.Level10Env = new[] { Make("Env10", world, false) };
        // The windmill turns about Y only.
        Make("Windmill", world).AddComponent<Rotatiion>().rotateY = true;
        GameObject gui = Make("GUI", null);
        gui.AddComponent<GuiScale>();
        // The inset (-16, -16, 32, 32) is a 32-pixel square centred on the crosshair's position.
        Make("Crosshair", gui).AddComponent<GUITexture>().pixelInset = new Rect(-16f, -16f, 32f, 32f);
        GUIText hint = Make("Hint", gui).AddComponent<GUIText>();
        hint.pixelOffset = new Vector2(10f, 20f);
        hint.fontSize = 15;

        // There are ten levels, each with a 360 time limit. levelPos has nine entries, for levels
        // 2 to 10, so levelPos[k-1] is the start of level k+1; for example, k = 3 gives Pos4 at x
        // 300, y 1.
        ui.levels = new GameObject[10];
        ui.timeLimit = Enumerable.Repeat(360f, 10).ToArray();
        manage.levelPos = new GameObject[9];
        GameObject positions = Make("Level Positions", null);
        for (int k = 0; k < 10; k++)
        {
            // Each level starts inactive at x = 100k, so Level1 is at 0 and Level10 at 900.
            GameObject level = Make("Level" + (k + 1), null, 100f * k, 0f, 0f, false);
            ui.levels[k] = level;
            if (k > 0)
            {
                manage.levelPos[k - 1] = Make("Pos" + (k + 1), positions, 100f * k, 1f, 0f);
            }
            for (int e = 1; e <= 2; e++)
            {
                GameObject enemy = Enemy(level, k, e, player, finalShot, shot);
                if (k == 0 && e == 1)
                {
                    // Only mission 1's first enemy gets PathShow on its path.
                    enemy.GetComponent<CharterScript>().path.gameObject.AddComponent<PathShow>();
                }
                if (k == 2 && e == 1)
                {
                    // Mission 3's first enemy, a soldier, gets a RayController with ray origins
                    // 0.2 to its left and right.
                    RayController rays = enemy.AddComponent<RayController>();
                    rays.trns1 = Make("RayLeft", enemy, -0.2f, 0f, 0f).transform;
                    rays.trns2 = Make("RayRight", enemy, 0.2f, 0f, 0f).transform;
                    rays.length = 20f;
                    rays.chngPvt = 1.5f;
                }
            }
        }
    }

    /// <summary>
    /// Tigers on missions 1-2 walk toward the player; soldiers after stand 10 ahead. Parts are
    /// children 0-2 and the dead view child 3.
    /// </summary>
    static GameObject Enemy(GameObject level, int k, int e, GameObject player, GameObject finalShot, GameObject shot)
    {
        // k counts from 0, so k below 2 covers missions 1 and 2.
        bool tiger = k < 2;
        // The first enemy stands at x -1 and the second at 1.5. Tigers start 12 ahead and soldiers
        // 10.
        float x = e == 1 ? -1f : 1.5f;
        float z = tiger ? 12f : 10f;
        GameObject enemy = Make("Enemy" + e, level, x, 0f, z);
        enemy.tag = "Enemy";
        float scale = tiger ? 0.5f : 1f;
        // Body, Head and Leg are made before Dead View, which makes them children 0 to 3. A
        // tiger's head sits at y 0.9 and a soldier's at 1.8.
        Part(enemy, "Body", 1.2f * scale, 0.8f * scale, 0.5f);
        Part(enemy, "Head", 1.8f * scale, 0.4f * scale, 0.3f);
        Part(enemy, "Leg", 0.4f * scale, 0.8f * scale, 0.4f);
        Make("Dead View", enemy, false);
        // Seven one-second clips are added.
        Animation animation = enemy.AddComponent<Animation>();
        foreach (string clip in new[] { "run", "reloadStand", "Aiming", "stand", "shoot", "sit", "reloadSit" })
        {
            animation.AddClip(clip, 1f);
        }
        // The path is a sibling of the enemy, not its child, so its points stay put while the
        // enemy walks. Point1 equals the enemy's start, so CharterScript's first update moves
        // straight on to Point2 at z 3.
        GameObject path = Make("Path" + e, level);
        Make("Point1", path, x, 0f, z);
        Make("Point2", path, x, 0f, 3f);
        CharterScript walk = enemy.AddComponent<CharterScript>();
        walk.path = path.transform;
        walk.speed = 3f;
        if (tiger)
        {
            AttackOnPlayer attack = enemy.AddComponent<AttackOnPlayer>();
            // Tigers return here with AttackOnPlayer only; soldiers fall through to RotateTurret.
            attack.changePivot = 0.2f;
            attack.RayLength = 10f;
            return enemy;
        }
        RotateTurret turret = enemy.AddComponent<RotateTurret>();
        turret.player = player.transform;
        turret.shootDuration = 3f;
        // The muzzle sits 1.5 up and 0.3 forward on the enemy.
        turret.BulletPos = Make("BulletPos", enemy, 0f, 1.5f, 0.3f);
        turret.EnemyBulletPrefeb = finalShot;
        turret.EnemyBulletDefault = shot;
        return enemy;
    }

    static void Part(GameObject enemy, string name, float y, float height, float width)
    {
        GameObject part = Make(name, enemy, 0f, y, 0f);
        // PlayerCntrlr and PlayerRayController both test this tag, and the part's name (Head, Body
        // or Leg) sets the gold a hit pays.
        part.tag = "EnemyChild";
        // The box is square in x and z with its own height.
        part.AddComponent<BoxCollider>().size = new Vector3(width, height, width);
    }
}
