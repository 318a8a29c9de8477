/*
 * Builds the game's scenes in code for Engine's scene table, so each builder runs when its scene
 * loads. The menu creates the sound, ads and callback services once and a UI opening on the menu
 * page. Every level clears the hold-button table, then builds a UI with a header, hidden truck
 * templates, the GameManager, a camera, the track colliders, pickups and props. UI builds every
 * page hidden under one canvas through Page, Btn and Child, wiring clicks directly to page
 * methods. It also gathers each coin label into coinLabels, and Fill gives leftover public fields
 * placeholder objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as the engine would load them from its scene files: one UI for
/// both kinds of scene, the persistent services in the menu, and the race track in each level.
/// </summary>
public static class Scenes
{
    /// <summary>Press and release of the hold buttons (the drive buttons), by name.</summary>
    public static readonly Dictionary<string, (Action down, Action up)> Holds = new Dictionary<string, (Action, Action)>();
    /// <summary>
    /// Holds the labels of the UI being built. UI resets it, CoinLabel adds to it, and UI copies it
    /// into allCoinsStatus, so CoinLabel only works while UI runs.
    /// </summary>
    static List<CoinsStatus> coinLabels;

    public static void Register()
    {
        Engine.Scenes["Menu"] = Menu;
        // All fifteen level names map to the same builder, which takes no level number, so every
        // level gets the same track.
        for (int i = 1; i <= 15; i++) Engine.Scenes["LEVEL" + i] = Level;
    }

    static void Menu()
    {
        // Services are built only while SoundManager.obj is unset, so a later return to the menu
        // does not add a second set.
        if (!SoundManager.obj) Services();
        UI(UIManager.DefaultPage.showMenu, false);
    }

    static void Services()
    {
        var services = new GameObject("Services");
        var sound = services.AddComponent<SoundManager>();
        // Each audio source sits on its own named child of the services object.
        AudioSource Source(string name) { return Child(name, services.transform).AddComponent<AudioSource>(); }
        sound.MUSICSOURCE = new[] { Source("Music"), Source("Music2") };
        sound.SORUCE1 = Source("Sound1");
        sound.SOURCE2 = Source("Sound2");
        sound.SOURCE3 = Source("Sound3");
        sound.SOURCE4 = Source("Sound4");
        // Clips gives empty named clips, for example Clips("music", 5) gives music0 to music4.
        sound.source1clips = Clips("button", 2);
        sound.source2clips = Clips("engine", 2);
        sound.source3clips = Clips("effect", 2);
        sound.source4clips = Clips("bike", 2);
        sound.bg_music_clip = Clips("music", 5);
        // GirlGameConfigs.usePromoCode answers through SendMessage on its own object, which
        // reaches only components of that object, so any handler for the answer must sit here too.
        services.AddComponent<GirlGameConfigs>();
        services.AddComponent<CallBAcksVideoInapps>();
        services.AddComponent<DontDestroyOnLoad>();
    }

    static AudioClip[] Clips(string name, int count)
    {
        var clips = new AudioClip[count];
        for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = name + i };
        return clips;
    }

    static void Level()
    {
        // Hold adds the drive buttons again on every level build, so the previous level's entries,
        // whose objects are gone, are dropped first.
        Holds.Clear();
        UIManager ui = UI(UIManager.DefaultPage.None, true);
        var prefabs = new GameObject("Prefabs");
        // Templates under an inactive holder never wake or update, so the ten player trucks, four
        // opponents and the explosion stay inert.
        prefabs.SetActive(false);
        GameObject explosion = Child("Explosion", prefabs.transform);
        explosion.AddComponent<ParticleSystem>();

        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.trucks = new GameObject[10];
        gm.defaultVehicles = new GameObject[10];
        // Player templates go on layer 8 and opponents on layer 9, which Program.Start set not to
        // collide. The ten trucks slots are left empty.
        for (int i = 0; i < 10; i++) gm.defaultVehicles[i] = Truck("Truck" + (i + 1), 8, prefabs.transform, explosion);
        gm.Opponents = new GameObject[4];
        for (int i = 0; i < 4; i++) gm.Opponents[i] = Truck("Opponent" + (i + 1), 9, prefabs.transform, explosion);
        gm.boxblasteffect = Child("BoxBlast", prefabs.transform);
        gm.PlayerStartPoint = Child("PlayerStart", null, 0, 1.5f).transform;
        gm.OpponentStartPoint = Child("OpponentStart", null, 0, 1.5f).transform;

        GameObject cam = Child("Main Camera", null, 0, 3);
        // Child placed the camera at (0, 3, 0); z is then set to -10, moving the camera back off
        // the track plane.
        cam.transform.localPosition = new Vector3(0, 3, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<CamFollower>();

        // Box takes layer, centre x and y, width, height and trigger. This ground spans x -100 to
        // 300 with its top at y 0, so the step's top sits at 0.8 from x 70 to 80.
        Box("Ground", 0, 100, -10, 400, 20, false);
        Box("Step", 0, 75, 0.4f, 10, 0.8f, false);
        Box("Wall", 0, -10, 5, 1, 20, false);
        // Layer 10 (OpponentPath), lying 30 units below the driving surface.
        Box("OpponentPath", 10, 100, -30, 400, 2, false);
        // Three coin triggers at x 15, 17 and 19 and a fuel trigger at x 40, all 1.3 up.
        for (int i = 0; i < 3; i++) Box("Coin", 0, 15 + 2 * i, 1.3f, 1, 1, true).AddComponent<CoinCollector>();
        Box("FuelCan", 0, 40, 1.3f, 1, 1, true).AddComponent<FuelReFill>();
        // Layer 12 (Finish) trigger at x 200, forty units tall so it spans y -15 to 25.
        Box("Finish", 12, 200, 5, 1, 40, true).AddComponent<FinishChecker>();
        Props();
    }

    /// <summary>The level's props: a box dropped beside the track, a body that waits for its first
    /// hit, a moving platform, a rocking sign and a spinning wheel.</summary>
    static void Props()
    {
        // Dropped from y 30 with a Rigidbody2D, so it falls.
        GameObject box = Box("Box", 0, 60, 30, 1, 1, false);
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<MeshRenderer>();
        box.AddComponent<Destroyables>();
        GameObject crate = Box("Crate", 0, 50, 1.3f, 1, 1, false);
        crate.AddComponent<Rigidbody2D>();
        crate.AddComponent<HitDetector>();
        // The platform sits at (120, 8) and moves its PlatformBody child. AnimateObj is given a
        // time of 2 and an end point 10 units along x.
        var platform = Child("Platform", null, 120, 8).AddComponent<AnimateObj>();
        platform.MovingTarget = Child("PlatformBody", platform.transform).transform;
        platform.time = 2;
        platform.endpoint = new Vector3(10, 0, 0);
        var sign = Child("Sign", null, 130, 8).AddComponent<ObjectTweener>();
        sign._time = 1;
        sign.pos = 3;
        Child("Windmill", null, 140, 8).AddComponent<RotateObject>().speed = 5;
    }

    static GameObject Box(string name, int layer, float x, float y, float w, float h, bool trigger)
    {
        // Box sets the layer only on the object it makes, since these have no children.
        GameObject g = Child(name, null, x, y);
        g.layer = layer;
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return g;
    }

    /// <summary>A truck prefab: body, two wheels with their "wheel" meshes, exhaust fire, dust and,
    /// for the player, the driver's head that detects crashes.</summary>
    static GameObject Truck(string name, int layer, Transform holder, GameObject explosion)
    {
        GameObject root = Child(name, holder);
        // A 20-mass body with a 3 by 1 collider.
        root.AddComponent<Rigidbody2D>().mass = 20;
        root.AddComponent<BoxCollider2D>().size = new Vector2(3, 1);
        root.AddComponent<WheelJoint2D>();
        // Wheels sit 1.2 behind and ahead of the centre, 0.8 below it, each holding a child named
        // "wheel".
        foreach (var (wheelName, x) in new[] { ("BackWheel", -1.2f), ("FrontWheel", 1.2f) })
        {
            GameObject wheel = Child(wheelName, root.transform, x, -0.8f);
            wheel.AddComponent<CircleCollider2D>();
            wheel.AddComponent<Rigidbody2D>();
            Child("wheel", wheel.transform);
        }
        var truck = root.AddComponent<TruckController>();
        // Layer 8 marks the player's truck, and every other truck drives itself.
        truck.controlss = layer == 8 ? CONTROLS.player : CONTROLS.auto;
        truck.MinSpeed = 5;
        truck.exp = explosion;
        truck.fireEff1 = Child("Fire1", root.transform, -1.6f, 0).AddComponent<ParticleSystem>();
        truck.fireEff2 = Child("Fire2", root.transform, -1.6f, 0.2f).AddComponent<ParticleSystem>();
        truck.DustEff = Child("Dust", root.transform, -1.2f, -1.2f).AddComponent<ParticleSystem>();
        // Only the player gets the 0.6-square head trigger one unit above the body, holding the
        // FailChecker.
        if (layer == 8)
        {
            GameObject head = Child("Head", root.transform, 0, 1);
            var box = head.AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.6f, 0.6f);
            box.isTrigger = true;
            head.AddComponent<FailChecker>();
        }
        // Applied after every child exists, so wheels, effects and head share the truck's layer
        // and the layer-8 and layer-9 collision rule covers whole trucks.
        SetLayer(root, layer);
        return root;
    }

    static void SetLayer(GameObject g, int layer)
    {
        g.layer = layer;
        for (int i = 0; i < g.transform.childCount; i++) SetLayer(g.transform.GetChild(i).gameObject, layer);
    }

    static UIManager UI(UIManager.DefaultPage page, bool header)
    {
        // A fresh list per UI, so labels from the previous scene's UI are not carried over.
        coinLabels = new List<CoinsStatus>();
        var ui = new GameObject("UI").AddComponent<UIManager>();
        Transform canvas = Child("Canvas", ui.transform).AddComponent<Canvas>().transform;
        ui.showingpage = page;
        ui.ShowHeader = header;
        ui.Menu = MenuPage(canvas);
        ui.Setting = SettingPage(canvas);
        ui.Shop = ShopPage(canvas);
        ui.LevelSelection = LevelPage(canvas);
        // The garage reuses the menu's Settings handler, so ui.Menu must already be built.
        ui.Upgrade = UpgradePage(canvas, ui.Menu.GetComponent<Menu>());
        ui.LevelComplete = CompletePage(canvas);
        ui.Pause = PausePage(canvas);
        ui.Fail = FailPage(canvas);
        ui.Crash = CrashPage(canvas);
        // The loading page is itself the Text, so the Text component's gameObject is stored.
        ui.Loading = Page<Text>("Loading", canvas).gameObject;
        ui.Loading.GetComponent<Text>().text = "Loading...";
        ui.Header = HeaderPage(canvas, ui);
        ui.helpsPanel = HelpPanel(canvas);
        // The popup is not a Page, so it starts active, and WatchVideoPop's Awake hides it and
        // keeps the instance.
        GameObject popup = Child("WatchVideoPop", canvas);
        popup.AddComponent<Text>().text = "Video watched: coins added!";
        popup.AddComponent<WatchVideoPop>();
        // Done last, so every label, including the header's unstored one, is in the array.
        ui.allCoinsStatus = coinLabels.ToArray();
        return ui;
    }

    static GameObject MenuPage(Transform canvas)
    {
        var menu = Page<Menu>("Menu", canvas);
        menu.bg = Child("bg", menu.transform);
        menu.bg.AddComponent<Image>().color = new Color(0, 0, 0);
        // Only the Play button is kept in a field, while the Settings and Shop buttons live only
        // as children.
        menu.playbtn = Btn(menu.transform, "Play", menu.OnPlayClick);
        Btn(menu.transform, "Settings", () => menu.OnSettingClick(true));
        Btn(menu.transform, "Shop", menu.OnShopClick);
        menu.coins = CoinLabel(menu.transform, null);
        // Runs after the explicit assignments, so only fields still null get placeholders.
        Fill(menu);
        return menu.gameObject;
    }

    static GameObject SettingPage(Transform canvas)
    {
        var setting = Page<Setting>("Setting", canvas);
        // The button for the current state calls the opposite handler: "Music: On" calls Off_Click
        // and "Music: Off" calls On_Click.
        setting.OnBtn = Btn(setting.transform, "MusicOn", setting.Off_Click, "Music: On");
        setting.OffBtn = Btn(setting.transform, "MusicOff", setting.On_Click, "Music: Off");
        Btn(setting.transform, "PromoCode", setting.OpenPromoCode);
        Btn(setting.transform, "Back", setting.OnBackClick);
        return setting.gameObject;
    }

    static GameObject ShopPage(Transform canvas)
    {
        var shop = Page<Shop>("Shop", canvas);
        shop.storeView = Child("storeView", shop.transform);
        shop.priceTexts = new Text[4];
        var buys = new (string, Action)[] { ("NoAds", shop.OnNoAdsClick), ("UnlockLevels", shop.OnUnlockLevelsClick),
            ("UnlockVehicles", shop.OnUnlockBikesClick), ("UnlockBoth", shop.OnUnlockBikesnLevelsClick) };
        // Each price Text is a child named after its button, such as NoAdsPrice, inside storeView.
        // The vehicles entry calls OnUnlockBikesClick.
        for (int i = 0; i < 4; i++)
            shop.priceTexts[i] = Child(buys[i].Item1 + "Price", Btn(shop.storeView.transform, buys[i].Item1, buys[i].Item2).transform).AddComponent<Text>();
        shop.backBtn = Btn(shop.transform, "Back", shop.OnBackClick);
        return shop.gameObject;
    }

    static GameObject LevelPage(Transform canvas)
    {
        var levels = Page<SelectLevel>("LevelSelection", canvas);
        levels.LRoot = Child("Levels", levels.transform);
        levels.LevelSelectionObj = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            // The copy gives each click its own number. Capturing i would give every icon the
            // value after the loop, 15, so every click would call OnIconClick(16).
            int no = i + 1;
            GameObject icon = levels.LevelSelectionObj[i] = Btn(levels.LRoot.transform, "Level" + no, () => levels.OnIconClick(no));
            icon.AddComponent<Image>();
            Child("lock", icon.transform).AddComponent<Image>();
        }
        levels.levelSelectionImgs = new Sprite[5];
        // Five placeholder sprites named level0 to level4, plus the lock and open sprites.
        for (int i = 0; i < 5; i++) levels.levelSelectionImgs[i] = new Sprite { name = "level" + i };
        levels.LockImg = new Sprite { name = "locked" };
        levels.UnlockImg = new Sprite { name = "open" };
        levels.back = Btn(levels.transform, "Back", levels.OnBackClick);
        levels.coins = CoinLabel(levels.transform, levels.OnCoinsClick);
        Fill(levels);
        return levels.gameObject;
    }

    static GameObject UpgradePage(Transform canvas, Menu menu)
    {
        var garage = Page<Upgrade>("Upgrade", canvas);
        Transform showroom = Child("Showroom", garage.transform).transform;
        garage.defaultVehicles = new GameObject[10];
        // The showroom gets ten plain child objects, Vehicle1 to Vehicle10. The vehicles array
        // stays ten empty slots.
        for (int i = 0; i < 10; i++) garage.defaultVehicles[i] = Child("Vehicle" + (i + 1), showroom);
        garage.vehicles = new GameObject[10];
        // Indexed like defaultVehicles: the first vehicle costs 0 and the tenth costs 5000.
        garage.vehicleCost = new[] { 0, 100, 500, 1000, 1500, 2000, 2500, 3000, 4000, 5000 };
        garage.shareVehicles = new List<int> { 3 };
        garage.vehicleName = Child("VehicleName", garage.transform).AddComponent<Text>();
        garage.dispvehiclecost = Child("Cost", garage.transform).AddComponent<Text>();
        garage.unlockstatus = Child("Locked", garage.transform).AddComponent<Text>();
        garage.unlockstatus.text = "LOCKED";
        garage.availableTxtObj = Child("Available", garage.transform);
        garage.availableTxtObj.AddComponent<Text>().text = "AVAILABLE";
        // These two fields hold Button components, so the button's component is taken from the
        // created object.
        garage.prevbtn = Btn(garage.transform, "Prev", garage.OnPrevClick).GetComponent<Button>();
        garage.nextbtn = Btn(garage.transform, "Next", garage.OnNextClick).GetComponent<Button>();
        garage.buyBtn = Btn(garage.transform, "Buy", garage.UnlockVehicleClick);
        garage.ShareBtn = Btn(garage.transform, "Share", garage.ShareToUnlockVehicle);
        garage.continueBtn = Btn(garage.transform, "Select", garage.OnVehicleSelection);
        garage.watchvidcons = Btn(garage.transform, "WatchVideo", garage.WatchVideo_50Click);
        garage.unlockAllVehicleBtn = Btn(garage.transform, "UnlockAll", garage.UnlockAll);
        garage.stt = Btn(garage.transform, "Settings", () => menu.OnSettingClick(false));
        garage.coins = CoinLabel(garage.transform, garage.OnCoinsClick);
        // The garage's coin total Text is the same Text that CoinLabel put on its coins object.
        garage.totalcoins = garage.coins.GetComponent<Text>();
        Btn(garage.transform, "Back", garage.OnBackClick);
        Fill(garage);
        return garage.gameObject;
    }

    static GameObject CompletePage(Transform canvas)
    {
        var complete = Page<LevelComplete>("LevelComplete", canvas);
        complete.replay = Btn(complete.transform, "Replay", complete.ReplayClick);
        complete.next = Btn(complete.transform, "Next", complete.NextClick);
        complete.watchvid = Btn(complete.transform, "WatchVideo", complete.WatchVideo_50Click);
        complete.coins = CoinLabel(complete.transform, null);
        complete.coinTxt = complete.coins.GetComponent<Text>();
        Fill(complete);
        return complete.gameObject;
    }

    static GameObject FailPage(Transform canvas)
    {
        var fail = Page<Fail>("Fail", canvas);
        fail.lvno = Child("LevelNo", fail.transform);
        fail.lvno.AddComponent<Text>();
        fail.failreasonstatus = Child("Reason", fail.transform).AddComponent<Text>();
        fail.reply = Btn(fail.transform, "Replay", fail.ReplayClick);
        fail.home = Btn(fail.transform, "Home", fail.HomeClick);
        fail.watvid = Btn(fail.transform, "WatchVideo", fail.WatchVideo_50Click);
        fail.coins = CoinLabel(fail.transform, null);
        Fill(fail);
        return fail.gameObject;
    }

    static GameObject CrashPage(Transform canvas)
    {
        var crash = Page<Crash>("Crash", canvas);
        crash.popup = Child("popup", crash.transform);
        // Both offers sit inside the popup child, so they show and hide with it.
        Btn(crash.popup.transform, "Resume", crash.WatchVideoToResume, "Watch a video to resume");
        Btn(crash.popup.transform, "BuyResumes", crash.UnlockFreeResumesClick, "Unlimited resumes");
        crash.freeResumeBtn = Btn(crash.transform, "FreeResume", crash.ResumeLevelClick);
        crash.close = Btn(crash.transform, "Close", crash.OnCloseClick);
        Fill(crash);
        return crash.gameObject;
    }

    static GameObject PausePage(Transform canvas)
    {
        // Pause gets no Fill, so any field it has stays unset.
        var pause = Page<Pause>("Pause", canvas);
        Btn(pause.transform, "Continue", pause.OnContinueClick);
        Btn(pause.transform, "Home", pause.OnHomeClick);
        Btn(pause.transform, "Replay", pause.OnReplayClick);
        return pause.gameObject;
    }

    static GameObject HeaderPage(Transform canvas, UIManager ui)
    {
        var header = Page<Header>("Header", canvas);
        header._time = Child("Time", header.transform).AddComponent<Text>();
        header.startcounter = Child("Counter", header.transform).AddComponent<Text>();
        header.freeCoinObj = Btn(header.transform, "FreeCoins", header.WatchVideo_GetCoins);
        // The pause button calls UIManager directly, which is why the manager is passed in.
        Btn(header.transform, "Pause", ui.ShowPause);
        // Not stored in any header field, but CoinLabel still adds it to coinLabels.
        CoinLabel(header.transform, null);

        var controls = Child("Controls", header.transform).AddComponent<MobileControls>();
        Image fuel = Child("FuelBar", controls.transform).AddComponent<Image>();
        Child("OutOfFuel", fuel.transform).AddComponent<Text>().text = "Out of fuel!";
        // These buttons get no click listener, so tapping them does nothing. Program's down and up
        // commands call the pairs registered in Holds instead.
        controls.acclr = Hold(controls.transform, "Accelerate", controls.Accelerate, controls.AccRelease);
        controls.brke = Hold(controls.transform, "Brake", controls.BrakePressed, controls.BrakeRelease);
        controls.llean = Hold(controls.transform, "LeanLeft", controls.LeftLeanPress, controls.LeftLeanRelease);
        controls.rlean = Hold(controls.transform, "LeanRight", controls.RightLeanPress, controls.RightLeanRelease);
        return header.gameObject;
    }

    static GameObject HelpPanel(Transform canvas)
    {
        var help = Page<HelpHandler>("helpsPanel", canvas);
        help.fade = Child("fade", help.transform);
        // Five slides, Help1 to Help5, each holding its line as Text.
        string[] slides = { "Hold Accelerate to drive", "Reverse", "Lean in the air", "Pick up fuel", "Collect coins" };
        help.helpSlides = new Transform[slides.Length];
        for (int i = 0; i < slides.Length; i++)
        {
            help.helpSlides[i] = Child("Help" + (i + 1), help.transform).transform;
            help.helpSlides[i].gameObject.AddComponent<Text>().text = slides[i];
        }
        Btn(help.transform, "Skip", help.SkipHelps);
        return help.gameObject;
    }

    static GameObject Hold(Transform parent, string name, Action down, Action up)
    {
        // A second registration under the same name replaces the first pair.
        Holds[name] = (down, up);
        GameObject g = Child(name, parent);
        g.AddComponent<Button>();
        g.AddComponent<Text>().text = name;
        return g;
    }

    static GameObject CoinLabel(Transform parent, Action click)
    {
        // Given a click action, the label is a tappable button. Either way it gets the Text that
        // CoinsStatus.SetText fills with the coin balance.
        GameObject g = click == null ? Child("Coins", parent) : Btn(parent, "Coins", click);
        g.AddComponent<Text>();
        coinLabels.Add(g.AddComponent<CoinsStatus>());
        return g;
    }

    static T Page<T>(string name, Transform canvas) where T : Component, new()
    {
        GameObject g = Child(name, canvas);
        // The page is made inactive before its component is added, so that component gets no
        // Awake, OnEnable or Update until something activates the page.
        g.SetActive(false);
        return g.AddComponent<T>();
    }

    static GameObject Btn(Transform parent, string name, Action click, string label = null)
    {
        GameObject g = Child(name, parent);
        g.AddComponent<Button>().onClick.AddListener(click);
        // Without a label the button has no Text, so screen prints it only if another component's
        // Text is added to it.
        if (label != null) g.AddComponent<Text>().text = label;
        return g;
    }

    static GameObject Child(string name, Transform parent, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        // Parent is set before the position, so x and y are local to the parent, or world
        // coordinates when the parent is null.
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>Gives each unset object field of a page a child object of its own, named after the
    /// field, with the component the field's type needs.</summary>
    static void Fill(Component page)
    {
        // Covers public instance fields, inherited ones too. A GameObject field gets a child named
        // after the field, and a field whose type is a Component gets a child holding that
        // component, added by calling the generic AddComponent through reflection. Other field
        // types, such as arrays, text and numbers, stay as they are.
        foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(page) != null) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(page, Child(f.Name, page.transform));
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
                f.SetValue(page, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(Child(f.Name, page.transform), null));
        }
    }
}
