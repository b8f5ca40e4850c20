// The run's scenes: Game (5), where a run is played, and Tutorial (6), the first Play's run.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the run's canvas. The coin icon sits at (800, 500), and CoinPopUp's toFollow names
    /// "CoinIcon", so each scene that makes coin pop-ups must call this first.
    /// </summary>
    static GameObject MainCanvas()
    {
        var canvas = Obj("MainCanvas", ui: true);
        canvas.AddComponent<Canvas>();
        Obj("CoinIcon", canvas, x: 800, y: 500, ui: true).AddComponent<Image>();
        return canvas;
    }

    /// <summary>The run's camera, the player manager with a character per shape, and the HUD.</summary>
    static PlayerManager Run(GameObject canvas, GameObject effect)
    {
        // The camera starts at (4, 1, -18). FollowTarget and PlayerManager point at each other
        // through follow.pm and pm.cam, so both links are set once the manager exists.
        var cam = Camera(4, 1, -18);
        var follow = cam.AddComponent<FollowTarget>();
        follow.anim = cam.AddComponent<Animator>();
        follow.zoomAmount = -12;
        cam.AddComponent<RipplePostProcessor>().RippleMaterial = rippleMaterial;
        cam.AddComponent<CameraShake>();
        // The assignment chain adds a PostProcessingBehaviour to the camera and stores that same
        // instance in the HD component's ppb field.
        cam.AddComponent<HD>().ppb = cam.AddComponent<PostProcessingBehaviour>();
        cam.AddComponent<Shake>();

        var pm = Add<PlayerManager>("PlayerManager");
        follow.pm = pm;
        pm.cam = follow;
        // PlayerStart is at y = -3. The start ground is centred at y = -4 and is 1 high, so its
        // top is at -3.5. A 1×1 character placed here has its bottom at -3.5 and rests on the
        // ground.
        pm.instPosition = Obj("PlayerStart", x: 0, y: -3).transform;
        // One character and one death particle is made per shape. With Shapes = 2 this gives
        // Player1/Player2 and PlayerDeath1/PlayerDeath2, so both arrays have the same length and
        // matching indices. Every character shares the one effect prefab.
        pm.character = Enumerable.Range(1, Shapes).Select(i => Character("Player" + i, effect)).ToArray();
        pm.particle = Enumerable.Range(1, Shapes).Select(i => Particle("PlayerDeath" + i)).ToArray();
        // The chained assignment sets both times to 6, the same values that StartPowerUPs gets
        // later in the game scene.
        pm.startBoosterTime = pm.startShieldTime = 6;

        // Add with a parent gives each HUD object a RectTransform under the canvas. The sliders,
        // texts and popup are created here and only handed to MainUIManager; this helper sets no
        // values on them.
        var hud = Add<MainUIManager>("HUD", canvas);
        hud.scoreText = Text("Score", canvas);
        hud.coinsText = Text("CoinCount", canvas);
        hud.sizeSlider = Add<Slider>("SizeSlider", canvas);
        hud.energySlider = Add<Slider>("EnergySlider", canvas);
        hud.boostSlider = Add<Slider>("BoostSlider", canvas);
        hud.sBoostSlider = Add<Slider>("SBoostSlider", canvas);
        hud.ShieldSldier = Add<Slider>("ShieldSlider", canvas);
        hud.antiGravitySlider = Add<Slider>("AntiGravitySlider", canvas);
        hud.achPopup = Add<AchievementPopup>("AchievementPopup", canvas);
        hud.achPopup.achievementName = Text("AchievementPopupName", canvas);
        hud.achPopup.anim = hud.achPopup.gameObject.AddComponent<Animator>();
        pm.muM = hud;
        // The jump buttons are plain named UI objects whose onClick calls the manager, so the
        // host's click command can reach them by these names.
        Button("JumpDown", canvas, pm.JumpDown);
        Button("JumpUp", canvas, pm.JumpUp);
        return pm;
    }

    static GameObject Character(string name, GameObject effect)
    {
        // Each character is a prefab tagged "Player" with a dynamic body (gravity 1) and a solid
        // 1×1 box. Its size can range from 1 to 1.5 on every axis.
        var go = Prefab(name, "Player");
        var player = go.AddComponent<Player>();
        player.rb = Body(go);
        Box(go, 1, 1);
        player.speed = 6;
        player.jumpForce = 18;
        player.GrowingSpeed = 10;
        player.maxSize = Vector3.one * 1.5f;
        player.minSize = Vector3.one;
        // The shield is a child object that starts inactive.
        player.shield = Hidden(Obj("Shield", go));
        // All thirteen particle fields receive the one shared effect prefab.
        player.wallParticle = player.blockPartile = player.bulletParticle = player.spikeParticle = player.bouncingParticle = effect;
        player.sawParticle = player.staticEnemyParticle = player.freeMoverParticle = player.shieldParticles = effect;
        player.boostTakingParticles = player.sBoosrTakingParticles = player.resizeTakingParticles = player.upSideParticles = effect;
        // The ground check sits 0.1 below the character's centre and is a 0.9×1 trigger. It spans
        // -0.6 to 0.4, so it reaches 0.1 below the body's bottom edge at -0.5 and is 0.05 narrower
        // on each side.
        var feet = Obj("GroundCheck", go, y: -0.1f);
        Box(feet, 0.9f, 1f, true);
        feet.AddComponent<GroundParticles>().groundParticles = effect;
        return go;
    }

    static GameObject Solid(string name, string tag, GameObject parent, float x, float y, float w = 1, float h = 1)
    {
        // Makes a solid (non-trigger) box centred at (x, y), local to the parent when one is
        // given. It is 1×1 unless a width and height are passed.
        var go = Obj(name, parent, tag, x, y);
        Box(go, w, h);
        return go;
    }

    static GameObject Pickup(string tag)
    {
        // The pickup's name and tag are the same string. Its 0.8×0.8 box is a trigger, so the
        // player passes through it.
        var go = Prefab(tag, tag);
        Box(go, 0.8f, 0.8f, true);
        return go;
    }

    static GameObject CoinPopUp()
    {
        // Prefab does not pass ui, so the RectTransform is added by hand before the text
        // component.
        var pop = Prefab("CoinPopUp");
        pop.AddComponent<RectTransform>();
        var text = pop.AddComponent<PopUpText>();
        text.popUpText = pop.AddComponent<TextMeshProUGUI>();
        text.toFollow = "CoinIcon";
        text.movingSpeed = 20;
        text.fadingSpeed = 5;
        return pop;
    }

    // ---- Scene 5: a run ----

    static void GameScene()
    {
        // The build order matters. Common adds the audio and ad managers, and the canvas must
        // exist before Run and Loader add children to it.
        Common();
        var canvas = MainCanvas();
        var effect = Particle("Particles");
        var pm = Run(canvas, effect);
        Loader(canvas);
        Add<UnlockColor>("UnlockColor");

        // A ground and a ceiling to start on; GroundGenerator lays the rest from x = 135.
        Solid("StartGround", "Ground", null, 57.5f, -4, 155);
        // Ground and ceiling are each 155 wide around x = 57.5, so they span x = -20 to 135. The
        // generator's yPos1 and yPos2 repeat their heights of -4 and 6.
        Solid("StartCeiling", "Ground", null, 57.5f, 6, 155);
        var ground = Prefab("Ground", "Ground");
        Box(ground, 150, 1);
        var groundGenerator = Add<GroundGenerator>("GroundGenerator");
        groundGenerator.ground = ground;
        groundGenerator.yPos1 = -4;
        groundGenerator.yPos2 = 6;

        var platforms = Add<LevelGenerator>("LevelGenerator");
        // A single platform prefab and a single length entry are given.
        platforms.PlatformPrefabs = new[] { Prefab("Platform") };
        platforms.platformLengther = new[] { 1 };

        var popUp = CoinPopUp();
        var coin = Prefab("Coin", "Coin");
        // The coin's 0.5×0.5 trigger box lets the player pass through it. The same pop-up prefab
        // is shared with the Dabba in the wall segment.
        Box(coin, 0.5f, 0.5f, true);
        var coinFunction = coin.AddComponent<CoinFunction>();
        coinFunction.coinValue = 1;
        coinFunction.popUp = popUp;
        coinFunction.deadParticle = effect;
        var coins = Add<CoinGenerator>("CoinGenerator");
        coins.coins = new[] { coin };
        coins.platformLengther = new[] { 1, 1 };

        var spike = Prefab("Spike", "Spike");
        Box(spike, 1, 1);
        var spikes = Add<SpikeGenerator>("SpikeGenerator");
        spikes.Enemies = new[] { spike };
        // The heights match the start ground and ceiling. A 1-high spike at -3 spans -3.5 to -2.5,
        // sitting on the ground whose top is -3.5. A spike at 5 spans 4.5 to 5.5, hanging from the
        // ceiling whose bottom is 5.5.
        spikes.height = new[] { -3f, 5f };
        spikes.platformLengther = new[] { 1 };

        var powers = Add<PowerGenerator>("PowerGenerator");
        // There are four pickups, each tagged with its own name.
        powers.PowerUps = new[] { Pickup("Shield"), Pickup("Boost"), Pickup("SBoost"), Pickup("AntiGravity") };
        powers.platformLengther = new[] { 4, 4 };
        Add<ResizeGenerator>("ResizeGenerator").PowerUps = Pickup("Size");

        var rocket = Prefab("HomingMissile", "Rocket");
        // The rocket has a static body with gravity 0, so physics neither drops nor pushes it.
        Body(rocket, RigidbodyType2D.Static, 0);
        Box(rocket, 1, 0.5f);
        rocket.AddComponent<RotaingCube>();
        var missile = rocket.AddComponent<HomingMissile>();
        missile.speed = 9;
        missile.particles = new[] { effect };
        missile.friendPaticle = missile.explosionEffect = effect;
        // AttackPos is a child of the rocket, so the point (-8, -4) is relative to it. The range
        // fields are 16 and 10.
        missile.attackPos = Obj("AttackPos", rocket, x: -8, y: -4).transform;
        missile.attackRangeX = 16;
        missile.attackRangeY = 10;
        var rockets = Add<RocketGenerator>("RocketGenerator");
        rockets.enemies = new[] { rocket };
        rockets.platformLengther = new[] { 1 };

        var ramp = Prefab("Ramp", "Ramp");
        Box(ramp, 1, 0.5f);
        var rampHero = ramp.AddComponent<RampHero>();
        rampHero.lengthX = rampHero.lengthY = 4;
        // toDestroy is a tag string and must match the "Spike" tag given to the spike prefab
        // above.
        rampHero.toDestroy = "Spike";
        var ramps = Add<RampGenerator>("RampGenerator");
        ramps.PlatformPrefabs = new[] { ramp };
        ramps.platformLengther = new[] { 1, 1 };
        ramps.levelHeight = 4;

        var bouncing = Prefab("BouncingEnemy", "BEnemy");
        Box(bouncing, 1, 1);
        // The bouncing enemy carries two boxes: a solid 1×1 body and a wide 8×12 trigger around
        // it.
        Box(bouncing, 8, 12, true);
        bouncing.AddComponent<BouncingEnemy>().rb = Body(bouncing, RigidbodyType2D.Static);
        var saw = Prefab("Saw", "Saw");
        Box(saw, 1, 1);
        var sawScript = saw.AddComponent<Saw>();
        sawScript.speed = new Vector3(0, 0, 300);
        sawScript.distance = 1;
        sawScript.ocsillationSpeed = 2;
        var enemy = Prefab("Enemy", "Enemy");
        Box(enemy, 1, 1);
        // The saw and enemy prefabs are shared by reference with the advance generator and the
        // spawner segment, so a change to either prefab reaches all three users.
        Add<BBSEGenerator>("BBSEGenerator").enemies = new[] { bouncing, saw, enemy };
        var advance = Add<AdvanceEnemiesGenerator>("AdvanceEnemiesGenerator");
        advance.AEnemies = new[] { saw, enemy };
        advance.levelHeight1 = 0;
        advance.levelHeight2 = -3;
        advance.platformLengther = new[] { 2 };

        var segments = Add<LevelGeneratorAdvance>("LevelGeneratorAdvance");
        // The camera is found by its tag. This works only because Run, called earlier, created
        // "Main Camera" with the MainCamera tag; moving this before Run would leave no object to
        // find.
        segments.camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        segments.maxOfEasyBoxes = 5;
        segments.maxOfMediumBoxes = 3;
        // Segments start 60 apart from x = 60. Each segment's LevelTracer area is also 60 wide.
        segments.distanceBtwBox = 60;
        segments.firstBoxPos = 60;
        // There are two easy segment prefabs, two medium and one hard.
        segments.easyBoxes = new[] { WallSegment(effect, popUp), BombSegment(effect) };
        segments.mediumBoxes = new[] { ShooterSegment(effect), SpawnerSegment(saw, enemy) };
        segments.hardBoxes = new[] { MaskSegment() };

        // Clears the start of the run, after the generators have laid it.
        var clear = Add<StartDestroyer>("StartDestroyer");
        clear.transform.position = new Vector3(27, 0, 0);
        clear.lengthX = 60;
        clear.lengthY = 12;
        // Each tag here matches a tag given to a prefab above. Coins and pickups are not listed,
        // so this clearer leaves them.
        clear.toDestroy = new[] { "Spike", "Saw", "Enemy", "BEnemy", "Rocket", "Ramp" };
        foreach (var name in new[] { "HighScore", "AverageS" })
        {
            var marker = Add<ScoreScreenPanels>(name + "Marker");
            marker.transform.position = new Vector3(-10, 2, 0);
            // Each marker's object name and playerPrefsName come from the same loop value,
            // "HighScore" or "AverageS".
            marker.playerPrefsName = name;
            marker.lengthX = 1;
            marker.lengthY = 4;
        }

        var sp = Add<StartPowerUPs>("StartPowerUps", canvas);
        sp.pm = pm;
        sp.anim = sp.gameObject.AddComponent<Animator>();
        sp.noOfBooster = Text("BoosterCount", canvas);
        sp.noOfDoubleCoins = Text("DoubleCoinCount", canvas);
        sp.noOfShield = Text("ShieldCount", canvas);
        sp.doubleCoinUI = Hidden(Obj("DoubleCoinMark", canvas, ui: true));
        sp.boosterButton = Button("TakeBooster", canvas, sp.TakeBooster);
        sp.doubleCoinButton = Button("TakeDoubleCoins", canvas, sp.TakeDoubleCoins);
        sp.shieldButton = Button("TakeShield", canvas, sp.TakeShield);
        // Both times are set to 6 by the chained assignment, the same as on the player manager.
        sp.startBoosterTime = sp.startShieldTime = 6;

        // The pause panel starts 2000 above the canvas centre and the dead panel 2000 below it.
        // They are passed to Panels in that order, so the pause panel is index 0 and the dead
        // panel index 1.
        var pausePanel = Obj("PausePanel", canvas, x: 0, y: 2000, ui: true);
        var deadPanel = Obj("DeadPanel", canvas, x: 0, y: -2000, ui: true);
        var upe = Panels("UIPanelEffects", pausePanel, deadPanel);
        var pause = Add<PauseUI>("PauseUI");
        pause.pauseUI = pausePanel;
        pause.upe = upe;
        Button("Pause", canvas, pause.PauseGame);
        Button("Resume", pausePanel, pause.ResumeGame);
        Button("Restart", pausePanel, pause.RestartGame);
        Button("Menu", pausePanel, pause.MenuGame);
        // The dead panel's buttons reuse the pause handlers, so restarting or going to the menu
        // runs the same code from either panel.
        Button("DeadRestart", deadPanel, pause.RestartGame);
        Button("DeadMenu", deadPanel, pause.MenuGame);

        var revive = Obj("RevivePanel", canvas, ui: true);
        var regenerate = Add<RegeneratePlayer>("RegeneratePlayer");
        // These fields are filled by reflection. The field name strings must match
        // RegeneratePlayer's fields exactly.
        Set(regenerate, "mainGO", revive);
        Set(regenerate, "waitingText", Text("ReviveWaiting", revive));
        Set(regenerate, "amountText", Text("ReviveCost", revive));
        regenerate.upe = upe;
        Button("Revive", revive, regenerate.RegenratePlayer);
        Button("CloseRevive", revive, regenerate.CloseRegeneartion);

        var countPanel = Obj("CountDownPanel", canvas, ui: true);
        pm.cd = Add<CountDown>("CountDown");
        pm.cd.cdGO = countPanel;
        pm.cd.countText = Text("CountDownText", countPanel);
        // The countdown panel is hidden only after its text child exists, so the child is hidden
        // along with it.
        countPanel.SetActive(false);
        // DeadUI shares the same panel-effects instance as the pause and revive code.
        Add<DeadUI>("DeadUI").upe = upe;
    }

    // The segments that LevelGeneratorAdvance lays; the ground's top is 4.5 below a segment's origin.

    static GameObject Segment(string name)
    {
        // Every segment prefab gets a CameraPosChecker with distance 40 and a 60×10 LevelTracer
        // area.
        var root = Prefab(name);
        root.AddComponent<CameraPosChecker>().maxCameraDistance = 40;
        root.AddComponent<LevelTracer>().levelArea = new Vector3(60, 10, 0);
        return root;
    }

    static Wall Wall(GameObject segment, string name, string tag, float x, float y)
    {
        // The wall is a solid 1×2 box.
        var wall = Solid(name, tag, segment, x, y, 1, 2).AddComponent<Wall>();
        wall.minY = 100;
        wall.maxY = 101;
        return wall;
    }

    static GameObject WallSegment(GameObject effect, GameObject popUp)
    {
        var root = Segment("EasySegmentWall");
        // Relative to the segment, the ground's top is -4.5. The 2-high wall centred at -3.5 spans
        // -4.5 to -2.5, so it stands on the ground.
        Wall(root, "Wall", "Wall", 10, -3.5f).gameObject.AddComponent<ADS>();
        var dabba = Solid("Dabba", "Box", root, 20, -1).AddComponent<Dabba>();
        // Dabba's particle is set through reflection, and the name must match its field exactly.
        Set(dabba, "particle", effect);
        dabba.popUpCoin = popUp;
        var walls = Obj("WallClearer", root, x: 40, y: 0).AddComponent<DestroyWalls>();
        walls.lengthX = 2;
        walls.lengthY = 2;
        return root;
    }

    static GameObject BombSegment(GameObject effect)
    {
        var root = Segment("EasySegmentBomb");
        // The bomb at y = -4 spans -4.5 to -3.5, resting on the segment's ground.
        Solid("Bomb", "Bomb", root, 12, -4).AddComponent<Bomb>().deadParticle = effect;
        var block = Solid("FallingBlock", "Block", root, 24, 3);
        var push = block.AddComponent<PushTrigger>();
        // GetComponent runs before the 4×12 trigger is added below. At that point the 1×1 solid
        // box from Solid is the block's only BoxCollider2D, so bc2 gets the solid one.
        push.bc2 = block.GetComponent<BoxCollider2D>();
        push.rb = Body(block, RigidbodyType2D.Static);
        push.acceleration = 3;
        Box(block, 4, 12, true);
        var dust = block.AddComponent<PlatformParticles>();
        // The dust ParticleSystem sits on a hidden child of the block.
        dust.particle = Hidden(Obj("BlockDust", block)).AddComponent<ParticleSystem>();
        var force = Obj("ForceZone", root, x: 32, y: -2);
        Box(force, 2, 2, true);
        force.AddComponent<ForceTrigger>().force = new Vector2(0, 300);
        return root;
    }

    static GameObject ShooterSegment(GameObject effect)
    {
        var root = Segment("MediumSegmentShooter");
        var turret = Obj("Shooter", root, x: 15, y: 0);
        // The 20×12 trigger is centred on the turret at x = 15, so it covers x = 5 to 25 of the
        // segment.
        Box(turret, 20, 12, true);
        var shooter = turret.AddComponent<Shooter>();
        shooter.maxBullets = 3;
        shooter.startShootingTime = 0.5f;
        // The muzzle is 4 above the turret, and that offset is local to the turret.
        shooter.spawningPos = Obj("Muzzle", turret, y: 4).transform;
        shooter.bulletParticles = effect;
        // The bullet and block are created as separate top-level prefabs with dynamic bodies. They
        // are not children of the segment.
        shooter.bullet = Prefab("Bullet", "Bullet");
        Box(shooter.bullet, 0.5f, 0.5f);
        shooter.bullet.AddComponent<Bullet>().rb = Body(shooter.bullet);
        var spawner = Obj("BlockSpawner", root, x: 30, y: 0);
        Box(spawner, 10, 12, true);
        var blocks = spawner.AddComponent<BlockSpawner>();
        blocks.time = 1;
        blocks.block = Prefab("Block", "Block");
        Box(blocks.block, 1, 1);
        Body(blocks.block);
        var clear = Obj("CoinClearer", root, x: 5, y: 0).AddComponent<DestroyAnyThing>();
        clear.toDestroy = new[] { "Coin" };
        clear.lengthX = 4;
        clear.lengthY = 10;
        return root;
    }

    static GameObject SpawnerSegment(GameObject saw, GameObject enemy)
    {
        var root = Segment("MediumSegmentSpawner");
        // The spawn point reuses the game's saw and enemy prefabs passed in by the caller.
        Obj("SpawnPoint", root, x: 15, y: -4).AddComponent<SpawnObject>().objects = new[] { saw, enemy };
        var forWall = Obj("WallCheck", root, x: 25, y: 0).AddComponent<DestroyForWall>();
        forWall.toDestroy = new[] { "Wall" };
        forWall.objectToDestroy = new[] { "Coin" };
        forWall.lengthX = 4;
        forWall.lengthY = 10;
        var spikes = Obj("SpikeClearer", root, x: 35, y: 0).AddComponent<DestroySpikes>();
        spikes.lengthX = 6;
        spikes.lengthY = 10;
        var self = Obj("Clearer", root, x: 5, y: 0).AddComponent<DestroyYourSelf>();
        self.objectToDestroy = new[] { "Coin", "Spike" };
        self.lengthX = 4;
        self.lengthY = 10;
        return root;
    }

    static GameObject MaskSegment()
    {
        var root = Segment("HardSegmentMask");
        var zone = Obj("PlayerMask", root, x: 15, y: 0);
        Box(zone, 4, 10, true);
        var mask = Prefab("SpriteMask");
        // The sprite mask is its own prefab and carries a DestroyTime of 0.5; the zone only holds
        // a reference to it.
        var sprite = mask.AddComponent<PlayerSpriteMask>();
        sprite.yPosUp = 5;
        sprite.yPosDown = -3;
        mask.AddComponent<DestroyTime>().timeToDestroy = 0.5f;
        zone.AddComponent<PlayerMask>().spriteMask = mask;
        Wall(root, "Wall", "Wall", 25, -3.5f);
        // Two walls are built with the same helper. The second is named and tagged FreeWall.
        Wall(root, "FreeWall", "FreeWall", 35, -3.5f);
        return root;
    }

    // ---- Scene 6: the tutorial ----

    static readonly string[] steps = { "Press space to jump", "Hold space to jump higher", "Time slows at a checkpoint" };

    static void TutorialScene()
    {
        Common();
        var canvas = MainCanvas();
        // Run's player manager is not kept here; the tutorial uses only the loader it builds next.
        Run(canvas, Particle("Particles"));
        var ll = Loader(canvas);
        // The tutorial ground is 240 wide around x = 100, spanning x = -20 to 220. It covers every
        // trigger below, which lie at x = 20 to 90.
        Solid("TutorialGround", "Ground", null, 100, -4, 240);

        var tutorial = Add<Tutorial>("Tutorial");
        // One hidden canvas panel is made per step, in the order of steps, with indices 0, 1 and
        // 2.
        tutorial.tutorialGameObjects = Enumerable.Range(0, steps.Length).Select(i =>
        {
            var step = Obj("TutorialStep" + i, canvas, ui: true);
            Text("TutorialText" + i, step, steps[i]);
            // step is a local declared inside the lambda, so each close button captures its own
            // panel. Clicking it calls CloseTutorial and then hides that step only.
            Button("CloseTutorial" + i, step, tutorial.CloseTutorial, () => step.SetActive(false));
            return Hidden(step);
        }).ToArray();
        // The loop starts at 1, so step 0 has no trigger here. Steps 1 and 2 get triggers at x =
        // 20 and 40.
        for (int i = 1; i < steps.Length; i++)
        {
            var trigger = Obj("TutorialActiver" + i, x: 20 * i, y: 0);
            Box(trigger, 1, 12, true);
            // Kinematic, so the contact lasts while the paused player's body is Static.
            Body(trigger, RigidbodyType2D.Kinematic);
            var activer = trigger.AddComponent<TutorialActiver>();
            activer.tutorialNumber = i;
            activer.tutorial = tutorial;
        }
        // Box returns the collider, so .gameObject reaches the checkpoint object. The checkpoint
        // is 10 wide at x = 60.
        Box(Obj("TutorialCheckPoint", x: 60, y: 0), 10, 12, true).gameObject.AddComponent<TutorialCheckPoint>();
        var finish = Obj("TutorialFinished", x: 90, y: 0);
        Box(finish, 1, 12, true);
        var panel = Obj("TutorialFinishedPanel", canvas, ui: true);
        // "Upgrade" is the name registered for scene 1.
        Button("Continue", panel, () => ll.LoadLevel("Upgrade"));
        finish.AddComponent<TutorialFinished>().tfUI = Hidden(panel);
    }
}
