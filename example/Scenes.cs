// The game's scenes, built in code as the editor's scenes would hold them, with only what the
// scripts use: the project's components with their fields set, prefabs as blank objects with the
// tags, colliders and bodies that the code expects, and buttons whose onClick calls the handlers.
using System.Linq;
using System.Reflection;
using NiobiumStudios;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The sound names are given to AudioManager in Common. Only the three theme entries loop.
    /// </summary>
    static readonly string[] soundNames =
    {
        "Theme", "Loading", "LevelTheme", "DeadUI", "Achievement", "Ball", "Boost", "Box", "Buy", "Click", "Coin", "Death",
        "Enemy", "PClick", "PartBlock", "Quality", "Relife", "Resize", "Rocket", "RocketLaunch", "Saw", "Select", "Shield",
        "ShieldFinish", "Spin", "SuperBooster", "Upgrade", "Wall", "WallCollision", "Win"
    };
    /// <summary>
    /// These hints are handed to the Hint component on every scene's loading screen.
    /// </summary>
    static readonly string[] hints = { "Hold space to jump higher", "A shield or a boost breaks walls", "Keep coins to revive", "Don't stay against a wall" };
    /// <summary>
    /// Shapes sets how many characters, death particles, menu shapes and shop entries of each kind
    /// are built. Achievements sets how many achievement names and boxes are made.
    /// </summary>
    const int Shapes = 2, Achievements = 30;

    // Assets shared by every scene, as the project's materials are.
    public static readonly Material playerMaterial = new Material("Player"), platformMaterial = new Material("Platform"),
        groundMaterial = new Material("Ground"), rippleMaterial = new Material("Ripple");
    /// <summary>
    /// A single 1×1 sprite with a centred pivot. It is shared wherever a sprite field must be
    /// non-null: icons, rewards, achievement boxes and shapes.
    /// </summary>
    static readonly Sprite blank = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

    public static void Register()
    {
        // The indices are the ones that LoadScene uses. The host loads 0 first, so MenuScene
        // builds first, and the gaps at 2–4 are not registered here.
        SceneManager.Register("Menu", 0, MenuScene);
        SceneManager.Register("Upgrade", 1, UpgradeScene);
        SceneManager.Register("Game", 5, GameScene);
        SceneManager.Register("Tutorial", 6, TutorialScene);
    }

    // ---- Helpers ----

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, bool ui = false)
    {
        // The RectTransform is added before parenting. The position is set after parenting, so x
        // and y are local to the parent, or world coordinates when there is no parent.
        var go = new GameObject(name) { tag = tag };
        if (ui) go.AddComponent<RectTransform>();
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }
    /// <summary>
    /// Add passes ui = true whenever there is a parent, so a component added under a canvas gets a
    /// RectTransform. With no parent it gets a plain transform.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent, ui: parent != null).AddComponent<T>();
    /// <summary>
    /// The text defaults to an empty string.
    /// </summary>
    static TextMeshProUGUI Text(string name, GameObject parent, string text = "") { var t = Add<TextMeshProUGUI>(name, parent); t.text = text; return t; }

    static Button Click(GameObject go, params UnityAction[] onClick)
    {
        var b = go.AddComponent<Button>();
        // Listeners are added in argument order.
        foreach (var call in onClick) b.onClick.AddListener(call);
        return b;
    }
    /// <summary>
    /// Button always makes a UI object, so buttons need a parent to sit on the canvas. Callers that
    /// use the returned Button can reach its object through gameObject.
    /// </summary>
    static Button Button(string name, GameObject parent, params UnityAction[] onClick) => Click(Obj(name, parent, ui: true), onClick);

    static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false)
    {
        var c = go.AddComponent<BoxCollider2D>();
        // The size is the full width and height, centred on the object.
        c.size = new Vector2(w, h);
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// Body defaults to Dynamic with gravity 1. Static or Kinematic types are passed in where a
    /// body must not fall.
    /// </summary>
    static Rigidbody2D Body(GameObject go, RigidbodyType2D type = RigidbodyType2D.Dynamic, float gravity = 1f)
    {
        var rb = go.AddComponent<Rigidbody2D>();
        rb.bodyType = type;
        rb.gravityScale = gravity;
        return rb;
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        var go = Obj(name, tag: tag);
        // Prefab makes a root object with no parent and a tag, defaulting to "Untagged".
        go.MarkPrefab();
        return go;
    }

    /// <summary>A blank particle effect that removes itself, as the effect prefabs do.</summary>
    static GameObject Particle(string name)
    {
        var go = Prefab(name);
        // The effect carries a DestroyTime of 1.
        go.AddComponent<DestroyTime>().timeToDestroy = 1f;
        return go;
    }

    /// <summary>Sets a private serialized field, as the editor's serializer does.</summary>
    static void Set(object target, string field, object value)
        => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

    static void Common()
    {
        var audio = Add<AudioManager>("AudioManager");
        // Each clip is named after its sound, with volume and pitch 1. loop is true only for
        // Theme, Loading and LevelTheme.
        audio.sounds = soundNames.Select(n => new Sound { name = n, clip = new AudioClip(n), volume = 1, pitch = 1, loop = n is "Theme" or "Loading" or "LevelTheme" }).ToArray();
        Add<AdManager>("AdManager");
    }

    static GameObject Camera(float x, float y, float z)
    {
        // The "MainCamera" tag lets the game scene find this camera with FindGameObjectWithTag.
        var cam = Obj("Main Camera", tag: "MainCamera");
        cam.transform.localPosition = new Vector3(x, y, z);
        cam.AddComponent<Camera>();
        return cam;
    }

    static LevelLoader Loader(GameObject canvas)
    {
        var ll = Add<LevelLoader>("LevelLoader");
        // The loading screen's slider, texts and hint are its children. Hiding the screen at the
        // end hides all of them until it is activated again.
        var screen = Obj("LoadingScreen", canvas, ui: true);
        ll.loadingScreen = screen;
        ll.slider = Add<Slider>("LoadingSlider", screen);
        ll.progressText = Text("Progress", screen);
        var hint = Add<Hint>("Hint", screen);
        hint.allHints = hints;
        hint.hintText = Text("HintText", screen);
        screen.SetActive(false);
        return ll;
    }

    static UIPanelEffects Panels(string name, params GameObject[] panels)
    {
        var upe = Add<UIPanelEffects>(name);
        // Each panel must have been made with ui: true, because the cast to RectTransform needs
        // it. The array order gives each panel its index.
        upe.panels = panels.Select(p => (RectTransform)p.transform).ToArray();
        // initialPoses gets one zero vector per panel, so both arrays have the same length.
        upe.initialPoses = new Vector3[panels.Length];
        upe.time = 5;
        return upe;
    }

    // ---- Scene 0: the menu ----

    static void MenuScene()
    {
        Common();
        Add<Singletone>("Singletone");
        var cam = Camera(0, 1, -10);
        // One PostProcessingBehaviour is stored in the HD component and in ppb, and the same
        // instance is then given to QualitySetting.
        var ppb = cam.AddComponent<HD>().ppb = cam.AddComponent<PostProcessingBehaviour>();
        var canvas = Obj("Canvas", ui: true);
        canvas.AddComponent<Canvas>();
        var ll = Loader(canvas);
        var sound = Add<ButtonSound>("ButtonSound");

        var qs = Add<QualitySetting>("QualitySetting");
        qs.ppb = ppb;
        qs.ll = ll;
        qs.pPBStatus = Text("PostProcessingStatus", canvas);
        qs.maxSize = Vector3.one * 1.2f;
        qs.normalSize = Vector3.one;
        // The three quality buttons are kept as RectTransforms in Low, Medium, High order.
        qs.qualityButtons = new[] { Button("Low", canvas, qs.LowQuality), Button("Medium", canvas, qs.MediumQuality), Button("High", canvas, qs.HighQuality) }
            .Select(b => (RectTransform)b.transform).ToArray();
        // Each post-processing button calls the quality setting first and then the button sound.
        Button("PostProcessingOn", canvas, qs.On, sound.PanelClick);
        Button("PostProcessingOff", canvas, qs.Off, sound.PanelClick);
        var play = Button("Play", canvas, qs.PlayButton);
        var pulse = play.gameObject.AddComponent<UIEffects>();
        pulse.maxSize = Vector3.one * 1.2f;
        pulse.normalSize = Vector3.one;
        pulse.gapTime = 1;
        pulse.startDelay = 0.5f;
        pulse.speed = 10;
        // UIEffects gets the Play button's own transform to scale, between sizes 1 and 1.2.
        pulse.scale = play.transform;

        var title = Text("Title", canvas, "RUNNER");
        var slide = title.gameObject.AddComponent<UIButtonEffects>();
        slide.finalPos = new Vector3(0, 300, 0);
        slide.time = 10;
        // The title text is handed to UIButtonEffects with a target of (0, 300, 0).
        slide.objectTransform = (RectTransform)title.transform;

        var muteButton = Obj("Mute", canvas, ui: true);
        var mute = muteButton.AddComponent<AudioMute>();
        mute.anim = muteButton.AddComponent<Animator>();
        Click(muteButton, mute.Mute, sound.Pressed);
        Button("Quit", canvas, sound.Pressed, sound.Quit);

        var link = Add<LoadURL>("LoadURL");
        Button("InstagramLink", canvas, link.Instagram, sound.ChangeTap);
        var random = Add<RandomButton>("RandomButton", canvas);
        // Both random buttons start hidden. Each one calls Pressed before its own action.
        random.randomButtons = new[]
        {
            Hidden(Button("RandomInstagram", canvas, random.Pressed, random.Instagram).gameObject),
            Hidden(Button("RandomRate", canvas, random.Pressed, random.Rate).gameObject)
        };

        var preview = Add<IconPreview>("IconPreview", canvas);
        preview.icons = new[] { blank, blank, blank };

        // The menu's runner: a demo player on a ground with a Boost pad, sent back at the end.
        Box(Obj("MenuGround", tag: "Ground", x: 20, y: -3), 100, 1);
        var start = Obj("MenuStart", x: 0, y: -2);
        var runner = Obj("FakePlayer", x: 0, y: -2);
        var fake = runner.AddComponent<FakePlayer>();
        fake.rb = Body(runner);
        Box(runner, 1, 1);
        fake.minSpeed = 3;
        fake.maxSpeed = 5;
        fake.jumpSpeed = 300;
        // setPos is MenuStart, which sits at the runner's starting point (0, -2).
        fake.setPos = start.transform;
        // The pad carries the "Boost" tag on a 1×1 trigger at x = 12. MenuEnd is a 1×4 trigger at
        // x = 40, both inside the ground's span.
        Box(Obj("MenuBoostPad", tag: "Boost", x: 12, y: -2), 1, 1, true);
        Box(Obj("MenuEnd", x: 40, y: -2), 1, 4, true);
        var shape = Add<FakeShape>("FakeShape", runner);
        // One hidden child of the runner is made per shape, with names FakeShape1 and FakeShape2.
        shape.Shapes = Enumerable.Range(1, Shapes).Select(i => Hidden(Obj("FakeShape" + i, runner))).ToArray();

        var daily = Add<DailyRewards>("DailyRewards");
        // There are seven rewards growing by 100 a day: day 1 gives 100 and day 7 gives 700.
        daily.rewards = Enumerable.Range(1, 7).Select(day => new Reward { unit = "Coins", reward = 100 * day, sprite = blank }).ToList();
        Add<IntegrationDailyRewards>("IntegrationDailyRewards");
        Button("ClaimReward", canvas, daily.ClaimPrize);
    }

    // ---- Scene 1: upgrades, shops and stats ----

    static void UpgradeScene()
    {
        Common();
        Camera(0, 1, -10);
        var canvas = Obj("Canvas", ui: true);
        canvas.AddComponent<Canvas>();
        var ll = Loader(canvas);
        var sound = Add<ButtonSound>("ButtonSound");
        var particle = Particle("BuyParticle");

        var changer = Obj("LevelChanger");
        var fade = changer.AddComponent<LevelChanger>();
        fade.animator = changer.AddComponent<Animator>();
        // The FadeOut event calls OnFadeComplete at time 1.
        fade.animator.AddEvent("FadeOut", "OnFadeComplete", 1f);
        // Play sounds the press, then fades to "Game", which is registered as scene 5.
        Button("Play", canvas, sound.Pressed, () => fade.FadeToLevel("Game"));

        var upgrades = Add<UpgradeManager>("UpgradeManager");
        upgrades.maxUpgrades = 5;
        // The chain stores one array in all three price fields, so a change through any field
        // changes all three. Its five prices match maxUpgrades = 5.
        upgrades.boostUpgradeMoney = upgrades.sBoostUpgradeMoney = upgrades.shieldUpgradeMoney = new[] { 100, 200, 400, 800, 1600 };
        upgrades.boostUpgradeAmount = upgrades.sBoostUpgradeAmount = upgrades.shieldUpgradeAmount = 1;
        upgrades.boostSlider = Add<Slider>("BoostLevel", canvas);
        upgrades.sBoostSlider = Add<Slider>("SBoostLevel", canvas);
        upgrades.shieldSlider = Add<Slider>("ShieldLevel", canvas);
        // This must follow the maxUpgrades assignment above. With 5 upgrades, each slider's
        // maximum is 6 × increaser, where increaser keeps UpgradeManager's own value because it is
        // not set here.
        foreach (var s in new[] { upgrades.boostSlider, upgrades.sBoostSlider, upgrades.shieldSlider }) s.maxValue = (upgrades.maxUpgrades + 1) * upgrades.increaser;
        upgrades.boostUpgradeMoneyText = Text("BoostPrice", canvas);
        upgrades.sBoostUpgradeMoneyText = Text("SBoostPrice", canvas);
        upgrades.shieldUpgradeMoneyText = Text("ShieldPrice", canvas);
        Button("BoostUpgrade", canvas, upgrades.BoostUpgrade);
        Button("SBoostUpgrade", canvas, upgrades.SBoostUpgrade);
        Button("ShieldUpgrade", canvas, upgrades.ShieldUpgrade);

        var powers = Add<BuyStartPowers>("BuyStartPowers", canvas);
        powers.superBoosterAmount = Text("SuperBoosterAmount", canvas);
        powers.doubleCoinsAmount = Text("DoubleCoinsAmount", canvas);
        powers.shieldAmount = Text("ShieldAmount", canvas);
        Button("BuySuperBooster", canvas, powers.BuySuperBooster);
        Button("BuyDoubleCoins", canvas, powers.BuyDoubleCoins);
        Button("BuyShield", canvas, powers.BuyShield);

        var magicPanel = Obj("MagicPanel", canvas, ui: true);
        var magic = Add<MagicBox>("MagicBox", canvas);
        magic.magicPanel = magicPanel;
        magic.anim = magic.gameObject.AddComponent<Animator>();
        magic.rewardAmount = Text("MagicReward", magicPanel);
        magic.beforeCoin = Text("MagicBefore", magicPanel);
        Button("CloseMagicBox", magicPanel, magic.CloseMagicBox);
        // The magic panel is hidden after its children are made.
        magicPanel.SetActive(false);
        Button("BlueBox", canvas, magic.BlueBox);
        Button("GreenBox", canvas, magic.GreenBox);
        Button("PurpleBox", canvas, magic.PurpleBox);

        var wheel = Add<FortuneWheel>("FortuneWheel", canvas);
        // The wheel has eight coin amounts from 100 to 800.
        wheel.coinsEarned = new[] { 100, 200, 300, 400, 500, 600, 700, 800 };
        wheel.minSpeed = 400;
        wheel.maxSpeed = 800;
        wheel.minReducer = 150;
        wheel.maxReducer = 250;
        wheel.spinButton = Button("Spin", canvas, wheel.Spin);
        Add<TotallDiamonds>("TotallDiamonds", canvas).spinText = Text("Spins", canvas);

        var video = Add<WatchVideo>("WatchVideo", canvas);
        // Two label strings are given, in this order.
        video.strings = new[] { "NO VIDEO", "WATCH VIDEO" };
        video.text = Text("WatchVideoLabel", canvas);
        video.button = Button("ShowRewardedVideo", canvas, video.ShowRewardedVideoAD);

        var popup = Add<MoreCoinPopup>("MoreCoinPopup", canvas);
        popup.gameObject.AddComponent<Animator>();
        popup.bg = Hidden(Obj("MoreCoinBackground", canvas, ui: true));

        Text("TotalCoins", canvas).gameObject.AddComponent<TotallCoins>();
        var coins = Add<Coins>("Coins", canvas);
        coins.coinValue = Text("CoinValue", canvas);

        Shop(canvas, particle);

        var achPopup = Add<AchievementPopup>("AchievementPopup", canvas);
        achPopup.achievementName = Text("AchievementPopupName", canvas);
        achPopup.anim = achPopup.gameObject.AddComponent<Animator>();
        var colors = Add<ColorManager>("ColorManager");
        colors.bigScale = Vector3.one * 1.2f;
        colors.achPopup = achPopup;

        var names = Add<AchievementName>("AchievementName");
        // The names run "Achievement 1" to "Achievement 30" at array indices 0 to 29.
        names.achievementNames = Enumerable.Range(1, Achievements).Select(i => "Achievement " + i).ToArray();
        names.achievemetNotifier = Hidden(Obj("AchievementNotifier", canvas, ui: true));
        var list = Obj("Achievements", canvas, ui: true);
        // One box is made per achievement, numbered 1 to 30. Each box has its own tick, logo,
        // texts and a Collect button that calls that box's CollectMoney.
        for (int i = 1; i <= Achievements; i++)
        {
            var box = Obj("AchievementBox" + i, list, ui: true);
            box.AddComponent<Image>();
            var ab = box.AddComponent<AchievementBox>();
            ab.achmtNo = i;
            ab.achmtAmount = 100;
            ab.tickSprite = ab.logoSprite = blank;
            ab.achTextColor = Color.white;
            ab.achmtLockedColor = new Color(0.5f, 0.5f, 0.5f);
            ab.tick = Add<Image>("Tick" + i, box);
            ab.logoImage = Add<Image>("Logo" + i, box);
            ab.achmtText = Text("AchievementText" + i, box);
            ab.achmtAmountText = Text("AchievementAmount" + i, box);
            ab.achmtCButton = Button("Collect" + i, box, ab.CollectMoney);
        }
        var completed = Add<AchievementCompleted>("AchievementCompleted", canvas);
        completed.totallAchmtText = Text("TotalAchievements", canvas);
        completed.completedAchmtText = Text("CompletedAchievements", canvas);
        completed.achmtProgressSlider = Add<Slider>("AchievementProgress", canvas);
        var dock = Add<AchievemetDock>("AchievementDock", canvas);
        dock.achivementName = Text("DockName", canvas);
        dock.anim = dock.gameObject.AddComponent<Animator>();
        Add<AchievementManager>("AchievementManager").ad = dock;

        var stats = Add<Stats>("Stats", canvas);
        stats.sliderSpeed = 1;
        stats.averageScore = Text("AverageScore", canvas);
        stats.highScore = Text("HighScore", canvas);
        stats.attempts = Text("Attempts", canvas);
        stats.achivementCompleted = Text("AchievementsDone", canvas);
        stats.playerTextureCompleted = Text("PlayerTexturesDone", canvas);
        stats.playerColorCompleted = Text("PlayerColorsDone", canvas);
        stats.platformTextureCompleted = Text("PlatformTexturesDone", canvas);
        stats.totalProgressText = Text("TotalProgress", canvas);
        stats.achivementSlider = Add<Slider>("AchievementsSlider", canvas);
        stats.playerTextureSlider = Add<Slider>("PlayerTexturesSlider", canvas);
        stats.playerColorSlider = Add<Slider>("PlayerColorsSlider", canvas);
        stats.platformTextureSlider = Add<Slider>("PlatformTexturesSlider", canvas);
        stats.totalProgressSldier = Add<Slider>("TotalProgressSlider", canvas);
        // topScores starts as 1000 zeros.
        Add<TopScores>("TopScores").topScores = new float[1000];

        var shopPanel = Obj("ShopPanel", canvas, x: 0, y: 2000, ui: true);
        var statsPanel = Obj("StatsPanel", canvas, x: 0, y: -2000, ui: true);
        var upe = Panels("UIPanelEffects", shopPanel, statsPanel);
        // Panels got the shop first and the stats second, so SetToMove(0) aims at the shop and
        // SetToMove(1) at the stats. Both are called before Active(true).
        Button("OpenShop", canvas, sound.PanelClick, () => upe.SetToMove(0), () => upe.Active(true));
        Button("CloseShop", shopPanel, sound.PanelClick, () => upe.Active(false));
        Button("OpenStats", canvas, sound.PanelClick, () => upe.SetToMove(1), () => upe.Active(true));
        Button("CloseStats", statsPanel, sound.PanelClick, () => upe.Active(false));
    }

    /// <summary>Two entries of each cosmetic, the first unlocked and the second for sale.</summary>
    static void Shop(GameObject canvas, GameObject particle)
    {
        for (int i = 1; i <= Shapes; i++)
        {
            // Only the first entry of each cosmetic is unlocked. With Shapes = 2, entry 2 of every
            // kind is for sale.
            bool free = i == 1;
            var tile = Obj("PlayerColor" + i, canvas, ui: true);
            var color = tile.AddComponent<PlayerColor>();
            color.colorImage = tile.AddComponent<Image>();
            // Every player colour and texture entry points at the one static playerMaterial. Every
            // platform entry points at platformMaterial, so all entries share and change the same
            // material.
            color.playerColor = playerMaterial;
            color.selectedColor = free ? Color.white : Color.red;
            color.border = Obj("PlayerColorBorder" + i, tile, ui: true);
            color.colorValue = i;
            color.parent = tile.transform;
            color.isUnlocked = free;
            color.colorCostValue = 500;
            color.ccGO = Obj("PlayerColorCost" + i, tile, ui: true);
            color.colorCostText = Text("PlayerColorPrice" + i, color.ccGO);
            color.particle = particle;
            // Each tile has two click targets: the tile itself selects the entry, and its cost
            // child buys it.
            Click(tile, color.SelectColor);
            Click(color.ccGO, color.BuyColor);

            tile = Obj("PlayerTexture" + i, canvas, ui: true);
            var texture = tile.AddComponent<PlayerTexture>();
            texture.textureImage = tile.AddComponent<Image>();
            texture.playerTexture = playerMaterial;
            texture.selectedTexture = new Texture2D(64, 64) { name = "PlayerTexture" + i };
            texture.border = Obj("PlayerTextureBorder" + i, tile, ui: true);
            texture.textureValue = i;
            texture.parent = tile.transform;
            texture.isUnlocked = free;
            texture.textureCostValue = 500;
            texture.tcGO = Obj("PlayerTextureCost" + i, tile, ui: true);
            texture.colorCostText = Text("PlayerTexturePrice" + i, texture.tcGO);
            texture.particle = particle;
            Click(tile, texture.SelectTexture);
            Click(texture.tcGO, texture.BuyTexture);

            tile = Obj("PlayerShape" + i, canvas, ui: true);
            var shape = tile.AddComponent<PlayerShape>();
            shape.shapeImage = tile.AddComponent<Image>();
            shape.selectedShape = blank;
            shape.border = Obj("PlayerShapeBorder" + i, tile, ui: true);
            shape.shapeValue = i;
            shape.parent = tile.transform;
            shape.isUnlocked = free;
            // Shapes cost 1000, while every other cosmetic costs 500.
            shape.shapeCostValue = 1000;
            shape.scGO = Obj("PlayerShapeCost" + i, tile, ui: true);
            shape.shapeCostTest = Text("PlayerShapePrice" + i, shape.scGO);
            shape.particle = particle;
            Click(tile, shape.SelectShape);
            Click(shape.scGO, shape.BuyShape);

            tile = Obj("PlatformColor" + i, canvas, ui: true);
            tile.AddComponent<Image>();
            var platformColor = tile.AddComponent<PlatformColor>();
            platformColor.platformColor = platformMaterial;
            platformColor.selectedColor = free ? Color.white : Color.black;
            platformColor.border = Obj("PlatformColorBorder" + i, tile, ui: true);
            platformColor.colorValue = i;
            platformColor.parent = tile.transform;
            platformColor.isUnlocked = free;
            platformColor.colorCostValue = 500;
            platformColor.ccGO = Obj("PlatformColorCost" + i, tile, ui: true);
            platformColor.colorCostText = Text("PlatformColorPrice" + i, platformColor.ccGO);
            Click(tile, platformColor.SelectColor);
            Click(platformColor.ccGO, platformColor.BuyColor);

            tile = Obj("PlatformTexture" + i, canvas, ui: true);
            var platformTexture = tile.AddComponent<PlatformTexture>();
            platformTexture.textureImage = tile.AddComponent<Image>();
            platformTexture.platformTexture = platformMaterial;
            platformTexture.selectedTexture = new Texture2D(64, 64) { name = "PlatformTexture" + i };
            platformTexture.normalMap = new Texture2D(64, 64) { name = "PlatformNormal" + i };
            // Metallic and smoothness grow with i: entry 1 gets 0.1 and 0.2, entry 2 gets 0.2 and
            // 0.4.
            platformTexture.metallic = 0.1f * i;
            platformTexture.smoothness = 0.2f * i;
            platformTexture.border = Obj("PlatformTextureBorder" + i, tile, ui: true);
            platformTexture.textureValue = i;
            platformTexture.parent = tile.transform;
            platformTexture.isUnlocked = free;
            platformTexture.textureCostValue = 500;
            platformTexture.tcGO = Obj("PlatformTextureCost" + i, tile, ui: true);
            platformTexture.colorCostText = Text("PlatformTexturePrice" + i, platformTexture.tcGO);
            platformTexture.particle = particle;
            Click(tile, platformTexture.SelectTexture);
            Click(platformTexture.tcGO, platformTexture.BuyTexture);
        }
        var filter = Add<MaterialsFilter>("MaterialsFilter");
        // The filter gets platformMaterial as ideal and groundMaterial as the only entry in toAdd.
        filter.ideal = platformMaterial;
        filter.toAdd = new[] { groundMaterial };
    }
}
