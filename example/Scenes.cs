/*
 * Registers one builder per scene name with Engine, and when Engine.LoadScene calls one, creates
 * that scene's objects. Splash is a single root. Garage and the two level names first build the
 * four car prefabs through Cars, then the canvas, panels and scripts that reference them. Small
 * static helpers do the creating, naming and parenting, and the builders wire each object into the
 * scripts' public fields. Children take their index from the order of the Make and UI calls under
 * one parent, so moving a call shifts what scripts find at each index.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes as Unity would load them: the game's scripts on objects named after
/// the fields that hold them, with the child layout that the scripts index into, and blank
/// placeholder art. The assets (materials, textures, sprites) live for the whole run, as Unity's
/// do.
/// </summary>
public class Scenes
{
    /// <summary>
    /// Every car's controller gets this same instance, so all four cars share one tyre material and
    /// one paint material.
    /// </summary>
    Material tyre_material = new Material("tyre_maretial");
    Material paint_material = new Material("ColorPaint_maretial");
    /// <summary>
    /// Holds one Body and Glass pair per car id 0 to 3; Car hands car_materials[id] to that car's
    /// controller.
    /// </summary>
    Material[][] car_materials = Enumerable.Range(0, 4).Select(id => new[] { new Material("Car" + id + "Body"), new Material("Car" + id + "Glass") }).ToArray();
    Texture[] tyre_textures = Blank(5, n => new Texture("Tyre_texture" + n));
    Texture[] paint_textures = Blank(5, n => new Texture("ColorPaint_texture" + n));
    Sprite[] sound_sprites = { new Sprite("sound_on"), new Sprite("sound_off") };
    /// <summary>
    /// n runs from 0 to 4, so the sprites are emoji2 to emoji6, the same numbers as the Emoji2 to
    /// Emoji6 objects of the exit panel.
    /// </summary>
    Sprite[] emoji_sprites = Blank(5, n => new Sprite("emoji" + (n + 2)));
    Sprite[] ad_icons = Blank(3, n => new Sprite("house_ad_icon" + n));
    Sprite[] ad_banners = Blank(3, n => new Sprite("house_ad_banner" + n));
    AnimationClip[] customise_clips =
    {
        new AnimationClip("Paint_panel_open_Anim", ("paint_panel", true), ("tyre_panel", false)),
        new AnimationClip("Tyre_panel_open_Anim", ("tyre_panel", true), ("paint_panel", false))
    };
    /// <summary>
    /// Cars fills this on each Garage or level build with that build's four car prefabs; the Splash
    /// build leaves it as it was.
    /// </summary>
    GameObject[] cars;

    public Scenes()
    {
        Engine.builders["Splash"] = Splash;
        Engine.builders["Garage"] = Garage;
        // Both level names map to the same Level builder. The only difference between them here is
        // what PlayerPrefs holds when Level runs.
        Engine.builders["tarrein"] = Level;
        Engine.builders["tarrein 1"] = Level;
    }

    static T[] Blank<T>(int count, Func<int, T> make) { return Enumerable.Range(0, count).Select(make).ToArray(); }

    /// <summary>
    /// A null parent leaves the object as a root, and roots are what LoadScene wakes and what
    /// Engine.Prefab marks.
    /// </summary>
    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    static GameObject UI(string name, GameObject parent, params Type[] components)
    {
        return Make(name, parent, components.Prepend(typeof(RectTransform)).ToArray());
    }

    static GameObject Hidden(GameObject go)
    {
        // Engine.Awaken skips inactive objects and their children, so scripts under a hidden
        // object get no Awake when the scene loads.
        go.SetActive(false);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = UI(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Trigger(string tag)
    {
        // Makes a root with a BoxCollider whose name and tag are both the given tag, so Host's
        // enter and hit commands can find it by that tag.
        GameObject go = Make(tag, null, typeof(BoxCollider));
        go.tag = tag;
        return go;
    }

    void Splash()
    {
        Make("Splash", null, typeof(Splash), typeof(LogoScript));
    }

    /// <summary>The cars, the same prefabs in the garage and the levels.</summary>
    void Cars()
    {
        // The log and the explosion are prefabs. Every car's controller holds the same two instead
        // of a copy placed in the scene.
        GameObject log = Engine.Prefab(Make("Wooden_lakda", null, typeof(Rigidbody), typeof(BoxCollider)));
        GameObject explosion = Engine.Prefab(Make("explosionEffect", null));
        cars = Blank(4, id => Car(id, log, explosion));
    }

    GameObject Car(int id, GameObject log, GameObject explosion)
    {
        // Each car is a prefab too, out of the scene until copied. It carries the Player tag, and
        // copies keep it because Engine's copy carries the tag over.
        GameObject car = Engine.Prefab(Make("Car" + id, null, typeof(Rigidbody), typeof(BoxCollider), typeof(VehicleController2017), typeof(CarAction)));
        car.tag = "Player";
        car.GetComponent<Rigidbody>().mass = 1500;
        GameObject body = Make("Body", car);
        GameObject lights = Make("Lights", body);
        GameObject meshes = Make("Meshes", body);
        for (int n = 0; n < 6; n++)
        {
            GameObject mesh = Make("Mesh" + n, meshes, typeof(MeshFilter), typeof(MeshRenderer));
            if (n == 1)
            {
                Make("Mesh1Part", mesh, typeof(MeshFilter), typeof(MeshRenderer));
            }
        }
        GameObject colliders = Make("WheelColliders", car);
        GameObject wheels = Make("Wheels", car);
        GameObject sounds = Make("Sounds", car);
        GameObject exhausts = Make("Exhausts", car);
        VehicleController2017 vc = car.GetComponent<VehicleController2017>();
        vc.canControll = true;
        vc.enginePower = 1500;
        vc.brakePower = 3000;
        vc.gearsPower = new float[] { 2.5f, 2f, 1.7f, 1.5f, 1.3f, 1.2f, 1.1f, 1f, 1f, 1f };
        vc.COM = new Vector3(0, -0.5f, 0);
        // Wheel colliders and wheel transforms share indices 0 to 3; only the even wheels, 0 and
        // 2, get an Animator.
        vc.Wheel_Colliders = Blank(4, n => Make("WheelCollider" + n, colliders, typeof(WheelCollider)).GetComponent<WheelCollider>());
        vc.Wheel_Transforms = Blank(4, n => Make("Wheel" + n, wheels, n % 2 == 0 ? new[] { typeof(Animator) } : new Type[0]).transform);
        vc.car_sound = Make("car_sound", sounds, typeof(AudioSource)).GetComponent<AudioSource>();
        vc.car_Blast_sound = Make("car_Blast_sound", sounds, typeof(AudioSource)).GetComponent<AudioSource>();
        vc.car_crash = Make("car_crash", sounds, typeof(AudioSource)).GetComponent<AudioSource>();
        vc.Wooden_lakda = log;
        vc.tire_garo_partical = new GameObject[0];
        vc.car_meshs = new[] { new Mesh("Car" + id + "Damaged0"), new Mesh("Car" + id + "Damaged1") };
        vc.explosion_point = Make("explosion_point", car).transform;
        vc.explosion_point.localPosition = new Vector3(0, 1, 2);
        vc.explosionEffect = explosion;
        vc.fire_flame = Hidden(Make("fire_flame", car));
        vc.car_material = car_materials[id];
        // Car 3 gets four exhaust flames and the others two; all start hidden under Exhausts.
        vc.Exhust_Fire_Flame = Blank(id == 3 ? 4 : 2, n => Hidden(Make("Exhust_Fire_Flame" + n, exhausts)));
        vc.tyre_maretial = tyre_material;
        vc.ColorPaint_maretial = paint_material;
        // Both price lists have five entries, one per tyre texture and one per paint colour, and
        // entry 0 costs nothing.
        vc.Tyre_Price = new[] { 0, 500, 1000, 1500, 2000 };
        vc.ColorPaint_Price = new[] { 0, 400, 800, 1200, 1600 };
        vc.Tyre_texture = tyre_textures;
        vc.ColorPaint_texture = paint_textures;
        vc.paint_color = new[] { new Color32(255, 255, 255, 255), new Color32(220, 30, 30, 255), new Color32(30, 90, 220, 255), new Color32(30, 180, 60, 255), new Color32(20, 20, 20, 255) };
        vc.lighting_car = Blank(4, n => Make("lighting_car" + n, lights));
        return car;
    }

    void Garage()
    {
        // Cars must run first, since home.car takes the cars array it fills.
        Cars();
        // The canvas is a prefab, so it and everything under it stay out of the scene. LoadScene
        // does not wake Homemanager or the other scripts on it, and Host.Find and Host.Tap cannot
        // reach them until a copy is made.
        GameObject canvas = Engine.Prefab(UI("MainCanvas", null, typeof(Homemanager), typeof(Purchaser), typeof(GoogleMobileAdsDemoScript), typeof(Show_ofline_ads_landscap)));
        Homemanager home = canvas.GetComponent<Homemanager>();
        canvas.GetComponent<Purchaser>().P1Coins = new[] { 4000, 8000, 12000, 16000, 25000 };
        HouseAds(canvas.GetComponent<Show_ofline_ads_landscap>());

        GameObject menu = UI("MainMenu", canvas);
        // If the canvas goes through Engine's copy, fields that point inside the canvas tree are
        // redirected to the copy's objects. home.car points at roots outside that tree, so it
        // keeps the original cars.
        home.MainCanvas = canvas;
        home.car = cars;
        home.Values = new[] { 0, 5000, 10000, 20000, 30000 };
        home.speed_value = new[] { 60, 80, 100, 120, 140 };
        home.handling_value = new[] { 70, 90, 80, 110, 130 };
        home.logo = UI("logo", menu, typeof(Image));
        home.car_position = Make("car_position", menu).transform;
        home.car_position.localPosition = new Vector3(0, 0, 5);
        home.UIObject_arrow = UI("UIObject_arrow", menu, typeof(Animator));
        home.nextBtn = UI("nextBtn", menu, typeof(Button));
        home.prevBtn = UI("prevBtn", menu, typeof(Button));
        home.Buy = UI("Buy", menu, typeof(Button), typeof(Animator));
        // BuyPrice is a Text under Buy that also gets its own Animator, and BuyCoin follows it as
        // Buy's second child.
        Label("BuyPrice", home.Buy).gameObject.AddComponent<Animator>();
        UI("BuyCoin", home.Buy, typeof(Image));
        home.Lock = UI("Lock", menu, typeof(Image));
        home.speed_yellow = UI("speed_yellow", menu, typeof(Image));
        home.speed_red = UI("speed_red", menu, typeof(Image));
        home.handling_yellow = UI("handling_yellow", menu, typeof(Image));
        home.handling_red = UI("handling_red", menu, typeof(Image));
        home.totalCoin = Label("totalCoin", menu);
        home.Gift = Hidden(UI("Gift", menu, typeof(Image), typeof(Animator)));
        UI("Spinner", menu, typeof(Image), typeof(STarRotation1));
        home.customise_panel = UI("customise_panel", menu, typeof(Animator));
        // The tab buttons come first under customise_panel, then the two slot panels, so
        // paint_panel and tyre_panel are its children 2 and 3.
        home.Paint_btn = TabButton("Paint_btn", home.customise_panel);
        home.tyre_btn = TabButton("tyre_btn", home.customise_panel);
        home.paint_panel = Slots("paint_panel", "PaintSlot", home.customise_panel);
        home.tyre_panel = Slots("tyre_panel", "TyreSlot", home.customise_panel);
        home.customise_panel.GetComponent<Animator>().clips = customise_clips;

        home.LevelCanvas = Hidden(UI("LevelCanvas", canvas));
        // The level panel is hidden inside the hidden LevelCanvas and is also assigned as
        // home.Levels, so both fields name one object.
        home.level_panel = Hidden(UI("level_panel", home.LevelCanvas, typeof(SelectLevel)));
        home.Levels = home.level_panel;
        GameObject grid = UI("LevelGrid", UI("LevelScroll", home.level_panel));
        // SelectLevel's Levels field points at the grid two levels down, not at the panel that
        // holds the script.
        home.level_panel.GetComponent<SelectLevel>().Levels = grid;
        // Makes ten buttons, Level1 to Level10, each grey. Their children, in order, are the
        // number label, the stars holder and the lock image.
        for (int n = 1; n <= 10; n++)
        {
            GameObject level = UI("Level" + n, grid, typeof(Image), typeof(Button));
            level.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
            Label("Level" + n + "Number", level, n.ToString());
            GameObject stars = UI("Level" + n + "Stars", level);
            // Stars are made in falling order, so child 0 of the holder is Star3 and child 3 is
            // Star0; all start hidden.
            foreach (int k in new[] { 3, 2, 1, 0 })
            {
                Hidden(UI("Level" + n + "Star" + k, stars, typeof(Image)));
            }
            UI("Level" + n + "Lock", level, typeof(Image));
        }
        home.iap_panel = Hidden(UI("iap_panel", home.LevelCanvas));

        home.setting_panel = Hidden(UI("setting_panel", canvas));
        home.Select_control = UI("Select_control", home.setting_panel);
        for (int n = 0; n < 5; n++)
        {
            UI("Control" + n, home.Select_control, typeof(Image));
        }
        home.music_btn = UI("music_btn", home.setting_panel, typeof(Image)).GetComponent<Image>();
        home.sound_btn = UI("sound_btn", home.setting_panel, typeof(Image)).GetComponent<Image>();
        // The same two-sprite array, sound_on then sound_off, goes to PauseMan in the level
        // scenes.
        home.sound_on_off_sprite = sound_sprites;

        home.coin_window_panel = Hidden(UI("coin_window_panel", canvas));
        home.RewardedVideoAdsPanel = Hidden(UI("RewardedVideoAdsPanel", canvas));
        home.RewardedVideoAdsPanel_TOP_text = Label("RewardedVideoAdsPanel_TOP_text", home.RewardedVideoAdsPanel);
        home.RewardeVideoAvailableText = Label("RewardeVideoAvailableText", home.RewardedVideoAdsPanel);
        // The wait text is a child of the available text's object, so it shows or hides with it.
        Label("RewardeVideoWaitText", home.RewardeVideoAvailableText.gameObject);
        home.WatchRewardedAdsBtn = UI("WatchRewardedAdsBtn", home.RewardedVideoAdsPanel, typeof(Button)).GetComponent<Button>();
        home.RewardedVideoAdsPanel_close = Hidden(UI("RewardedVideoAdsPanel_close", home.RewardedVideoAdsPanel, typeof(Button)));

        home.Exit_Panel = Hidden(UI("Exit_Panel", canvas));
        GameObject exit_box = UI("ExitBox", home.Exit_Panel);
        Label("ExitTitle", exit_box, "Rate us");
        UI("ExitButtons", exit_box);
        for (int n = 2; n <= 6; n++)
        {
            GameObject emoji = UI("Emoji" + n, exit_box, typeof(Image));
            // n from 2 to 6 gives x = (n - 4) * 60, that is -120, -60, 0, 60 and 120, centred on
            // Emoji4. Each label sits 32 below its emoji.
            emoji.GetComponent<RectTransform>().anchoredPosition = new Vector2((n - 4) * 60, 0);
            Label("Emoji" + n + "Label", emoji).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -32);
        }
        home.Thnku = Hidden(UI("Thnku", home.Exit_Panel));
        home.Main_emoji = Hidden(UI("Main_emoji", home.Exit_Panel, typeof(Image)));
        // ToList makes a new list on each build, so changes a script makes to emoji_list leave the
        // shared sprite array alone.
        home.emoji_list = emoji_sprites.ToList();

        home.shopWindow = Hidden(UI("shopWindow", canvas));
        home.Shop_window_text = Label("Shop_window_text", home.shopWindow);
        home.off_line_add = Hidden(UI("off_line_add", canvas));
        home.adimage_app_icon = UI("adimage_app_icon", home.off_line_add, typeof(Image)).GetComponent<Image>();
        home.adImage_select_level = UI("adImage_select_level", home.off_line_add, typeof(Image)).GetComponent<Image>();
        StarPanel(home, canvas);
        home.loader_level_scn = Hidden(UI("loader_level_scn", canvas));
        home.toast_msg = Hidden(UI("toast_msg", canvas));
        Label("ToastText", UI("ToastBox", home.toast_msg));

        home.bg_sound = Make("bg_sound", canvas, typeof(AudioSource)).GetComponent<AudioSource>();
        home.purchase_sound = Make("purchase_sound", canvas, typeof(AudioSource)).GetComponent<AudioSource>();
        home.btn_clk_cound = Make("btn_clk_cound", canvas, typeof(AudioSource)).GetComponent<AudioSource>();
        home.fast_move_panel_sound = Make("fast_move_panel_sound", canvas, typeof(AudioSource)).GetComponent<AudioSource>();

        // OpenGarage is an ordinary root, so unlike the canvas it is in the scene and is woken on
        // load. It holds the canvas prefab and a second, empty lavelcanvas prefab.
        GameObject garage = Make("OpenGarage", null, typeof(OpenGarage));
        garage.GetComponent<OpenGarage>().MainCanvas = canvas;
        garage.GetComponent<OpenGarage>().lavelcanvas = Engine.Prefab(UI("lavelcanvas", null));
    }

    static GameObject TabButton(string name, GameObject parent)
    {
        GameObject tab = UI(name, parent, typeof(Button));
        // The label reads Paint for names starting with Paint and Tyre for any other name.
        Label(name + "Label", tab, name.StartsWith("Paint") ? "Paint" : "Tyre");
        Hidden(UI(name + "Highlight", tab, typeof(Image)));
        return tab;
    }

    /// <summary>Five slots: the confirm popup, the swatch, then the lock, price and coin marks.</summary>
    static GameObject Slots(string name, string slot_name, GameObject parent)
    {
        GameObject panel = UI(name, parent);
        for (int n = 0; n < 5; n++)
        {
            // Slots are named slot_name plus 0 to 4, for example PaintSlot3, and so are their
            // children, such as PaintSlot3Swatch. The price text sits one level deeper, under the
            // Price holder.
            GameObject slot = UI(slot_name + n, panel, typeof(Button));
            Hidden(UI(slot_name + n + "Popup", slot));
            UI(slot_name + n + "Swatch", slot, typeof(Image));
            UI(slot_name + n + "Lock", slot, typeof(Image));
            Label(slot_name + n + "PriceText", UI(slot_name + n + "Price", slot));
            UI(slot_name + n + "Coin", slot, typeof(Image));
        }
        return panel;
    }

    static void StarPanel(Homemanager home, GameObject canvas)
    {
        home.star_Description_panel = Hidden(UI("star_Description_panel", canvas));
        GameObject header = UI("StarHeader", home.star_Description_panel);
        UI("StarHeaderBg", header, typeof(Image));
        UI("StarHeaderIcon", header, typeof(Image));
        Label("StarLevelText", header);
        GameObject box = UI("StarBox", UI("StarBody", home.star_Description_panel));
        UI("StarBoxBg", box, typeof(Image));
        GameObject rows = UI("StarRows", box);
        for (int r = 0; r < 3; r++)
        {
            GameObject row = UI("StarRow" + r, rows);
            Label("StarRow" + r + "Text", row);
            GameObject mark = UI("StarRow" + r + "Mark", row);
            UI("StarRow" + r + "Stars", mark, typeof(Image));
            Hidden(UI("StarRow" + r + "Tick", mark, typeof(Image)));
        }
        Label("StarBestText", UI("StarBest", home.star_Description_panel));
        home.total_coin_star_dis = Label("total_coin_star_dis", home.star_Description_panel);
    }

    void HouseAds(Show_ofline_ads_landscap ads)
    {
        // Icons, banners and store ids are index-aligned, three each, and the same assets serve
        // the garage and the level builds.
        ads.icons = ad_icons;
        ads.banners = ad_banners;
        ads.store_ids = new[] { "com.example.house_game_one", "com.example.house_game_two", "com.example.house_game_three" };
    }

    void Level()
    {
        Cars();
        GameObject canvas = UI("Canvas", null);
        InputSystem input = Make("InputSystem", null, typeof(InputSystem)).GetComponent<InputSystem>();
        // InputSystem gets this build's car prefabs. Unlike the garage, every level root here is
        // made directly, with no canvas prefab.
        input.Car = cars;
        input.MainCamera = Engine.Prefab(Make("MainCamera", null));
        // Holds ten counts, one per level, indexed by the LevelID pref; this builder reads it
        // below to decide how many stars to place.
        input.coins_par_levels = new[] { 5, 5, 6, 6, 7, 7, 8, 8, 9, 10 };
        input.top_panel_control = UI("top_panel_control", canvas);
        input.Collect_Coin = Label("Collect_Coin", input.top_panel_control);
        input.mobileControlls = UI("mobileControlls", canvas);
        input.star_discription = Hidden(UI("star_discription", canvas));
        input.lavel_complete_panel = ResultPanel("lavel_complete_panel", canvas);
        // The ad image is added after ResultPanel returns, so it becomes the panel's last child.
        input.level_comp_ad_img = UI("level_comp_ad_img", input.lavel_complete_panel, typeof(Image)).GetComponent<Image>();
        input.game_complete_panel = ResultPanel("game_complete_panel", canvas);
        input.game_comp_ad_img = UI("game_comp_ad_img", input.game_complete_panel, typeof(Image)).GetComponent<Image>();
        input.bg_sound = Make("bg_sound", input.gameObject, typeof(AudioSource)).GetComponent<AudioSource>();
        input.coin_collect_sound = Make("coin_collect_sound", input.gameObject, typeof(AudioSource)).GetComponent<AudioSource>();

        PauseMan pause = Make("PauseMan", null, typeof(PauseMan)).GetComponent<PauseMan>();
        pause.mobileControlls = input.mobileControlls;
        pause.sound_on_off_sprite = sound_sprites;
        // btnPause is the hidden pause panel itself. Its nested shade, box and content objects
        // lead to the Resume, Home and Music buttons.
        pause.btnPause = Hidden(UI("pause_panel", canvas));
        GameObject shade = UI("PauseShade", pause.btnPause);
        UI("PauseTop", shade);
        GameObject buttons = UI("PauseButtons", UI("PauseContent", UI("PauseBox", shade)));
        UI("PauseResume", buttons, typeof(Button));
        UI("PauseHome", buttons, typeof(Button));
        UI("PauseMusic", buttons, typeof(Image), typeof(Button));
        pause.adImage = UI("pause_ad_img", pause.btnPause, typeof(Image)).GetComponent<Image>();

        LevelLoad load = Make("LevelLoad", null, typeof(LevelLoad)).GetComponent<LevelLoad>();
        // Index 0 is a plain spawn point, while 1 and 2 are SavePoint triggers, so the enter
        // command with tag SavePoint reaches one of them.
        load.SpawnPoint = Blank(3, n => (n == 0 ? Make("SpawnPoint0", null) : Trigger("SavePoint")).transform);
        for (int n = 0; n < 3; n++)
        {
            // Spawn points stand 150 apart along z at height 1: z = 0, 150 and 300.
            load.SpawnPoint[n].position = new Vector3(0, 1, n * 150);
        }
        Make("TimerDown", null, typeof(TimerDown));
        HouseAds(Make("Show_ofline_ads_landscap", null, typeof(Show_ofline_ads_landscap)).GetComponent<Show_ofline_ads_landscap>());

        GameObject particle1 = Engine.Prefab(Make("Star_partical_1", null));
        GameObject particle2 = Engine.Prefab(Make("Star_partical_2", null));
        GameObject burst = Engine.Prefab(Make("StarCollect_partical", null));
        // LevelID must be 0 to 9 for this lookup. With LevelID 4 the count is 7, giving Star0 to
        // Star6; a missing pref reads as 0, which gives 5 stars.
        for (int n = 0; n < input.coins_par_levels[PlayerPrefs.GetInt("LevelID", 0)]; n++)
        {
            GameObject star = Make("Star" + n, null, typeof(BoxCollider), typeof(STarRotation));
            // Tagging every star Star lets the enter command with tag Star reach one of them. All
            // stars share the same three particle prefabs.
            star.tag = "Star";
            STarRotation rotation = star.GetComponent<STarRotation>();
            rotation.Star_partical_1 = particle1;
            rotation.Star_partical_2 = particle2;
            rotation.StarCollect_partical = burst;
            Make("Star" + n + "Mesh", star, typeof(MeshRenderer));
        }
        foreach (string tag in new[] { "Start", "finish", "LakdaPdvanoTag", "carjump", "LakdaNoPull", "hummer1", "hummer2", "BarrelRight", "BarrelLeft", "carcrash" })
        {
            // Makes one trigger per tag, each reachable by Host's enter and hit commands.
            Trigger(tag);
        }
        GameObject barrel = Trigger("khaliBarrel");
        for (int n = 0; n < 3; n++)
        {
            Make("BarrelPiece" + n, barrel);
        }
        for (int n = 1; n <= 7; n++)
        {
            Trigger("Supports" + n);
        }
        ExplosionGameover explosion = Make("ExplosionGameover", null, typeof(ExplosionGameover)).GetComponent<ExplosionGameover>();
        explosion.explosion_point = Make("ExplosionGameoverPoint", explosion.gameObject).transform;
        explosion.explosion_gameobject = Hidden(Make("ExplosionGameoverEffect", explosion.gameObject));
    }

    /// <summary>The results panel: title, then time, stars, coins and bonus texts, and at index 7
    /// the three star images that fill.</summary>
    static GameObject ResultPanel(string name, GameObject canvas)
    {
        // Starts hidden. The nesting is panel, then Shade, then Top and Box, with Box holding the
        // Content where the title and the stats sit.
        GameObject panel = Hidden(UI(name, canvas));
        GameObject shade = UI(name + "Shade", panel);
        UI(name + "Top", shade);
        GameObject content = UI(name + "Content", UI(name + "Box", shade));
        Label(name + "Title", content);
        GameObject stats = UI(name + "Stats", content);
        foreach (string label in new[] { "Time", "Star", "Coins", "Bonus", "CoinsIcon", "BonusIcon", "Buttons" })
        {
            // Each name gets a Text, including Buttons, CoinsIcon and BonusIcon, which are labels
            // here too.
            Label(name + label, stats);
        }
        GameObject stars = UI(name + "Stars", stats);
        for (int n = 0; n < 3; n++)
        {
            UI(name + "Star" + n, stars, typeof(Image)).GetComponent<Image>().fillAmount = 0;
        }
        return panel;
    }
}
