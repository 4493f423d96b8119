// Scene 1, the main scene, built in code: the kept managers, the field with the player, and every
// screen canvas UIController names, with each component's fields wired as the scripts use them.
// Creation order is wake order: kept objects, then the field, then the UI.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using static SceneKit;

public static class MainScene {
    public static GameObject Player;
    public static PlayerSkin PlayerSkin;
    public static GameController Game;
    public static UIController UI;
    public static UIMainMenu MainMenu;
    /// <summary>
    /// Filled during Build, so commands and tests can reach these components after a load.
    /// </summary>
    public static UIPlayerSelect PlayerSelect, PlayerSelectCollege;

    /// <summary>Kit names in the order of the sprite tables (home, then away, per team).</summary>
    static readonly string[] Teams = {
        "default", "buffalo", "miami", "newengland", "newyork1", "newyork2", "baltimore", "cincinnati",
        "cleveland", "pittsburgh", "huston", "indianapolis", "jacksonville", "tennessee", "denver", "kansas",
        "oakland", "sandiego", "dallas", "philadelphia", "washington", "chicago", "greenbay", "minnesota",
        "atlanta", "carolina", "neworlean", "tampabay", "arizona", "stlouis", "sanfrancisco", "seattle",
        "detroit", "tdhero", "col_notredame", "col_alabama", "col_clemson", "col_lsu", "col_ohio",
        "col_michigan", "col_texas_longhorns", "col_oklahoma", "col_nebraska", "col_georgia_bulldogs",
        "col_auburn", "col_ucla", "col_florida", "col_texas_christian", "col_georgia_tech", "col_kansas",
        "col_wisconsin", "col_u_miss", "col_missisippi", "col_missouri", "col_arizona_st", "col_louisville",
        "col_boise", "col_utah", "col_oregon", "col_arizona", "col_southern_cali", "col_minnesota" };

    /// <summary>
    /// Each name is an AudioManager field. The loop gives every name a child object of the same
    /// name with an AudioSource, and stores it in that field.
    /// </summary>
    static readonly string[] AudioSources = {
        "music", "crowd", "crowdCheer", "gameOver", "touchdown", "wooBooDoo", "collision1", "collision2",
        "collisionSkill", "countdown", "airhorn", "whistle", "skillUsed", "buttonClick", "shopSwipe",
        "photo1", "photo2", "photo3", "giftOpen", "huthuthut" };

    /// <summary>
    /// Built anew on every Build, and shared by the same instances between the game-over screen and
    /// both team selects. TeamSelect reads indices 0 to 4 in the order mvp, superstar, champion,
    /// legend, hall of fame.
    /// </summary>
    static Sprite[] badgeSprites;

    public static void Build() {
        ClearBindings();
        // Must be filled before BuildUi, since TeamSelect indexes into it.
        badgeSprites = new[] { new Sprite("badge_mvp"), new Sprite("badge_superstar"), new Sprite("badge_champion"),
                               new Sprite("badge_legend"), new Sprite("badge_halloffame") };
        // The PlayerUnlocker is created with the kept objects, and BuildUi later gives it the
        // Teams button's badge.
        PlayerUnlocker unlocker = BuildKept();
        BuildField();
        BuildUi(unlocker);
    }

    // ------------------------------------------------------------------ kept across loads

    static PlayerUnlocker BuildKept() {
        AudioManager audio = Add<AudioManager>(Obj("AudioManager", null));
        audio.audioMixer = new AudioMixer();
        foreach (string field in AudioSources) {
            Engine.SetField(audio, field, Add<AudioSource>(Obj(field, audio.transform)));
        }

        PlayerUnlocker unlocker = Add<PlayerUnlocker>(Obj("PlayerUnlocker", null));

        UIPlayerSpritesData data = Add<UIPlayerSpritesData>(Obj("UIPlayerSpritesData", null));
        // There are 62 teams, so with the random kit these arrays have 62 × 2 + 1 = 125 entries,
        // and the random one is at index 124.
        data.playerSpritesBody = Kits("body_", true);
        data.playerSpritesHeadEuropean = Kits("head_", true, "_european");
        data.playerSpritesHeadAfrican = Kits("head_", true, "_african");
        data.playerSpritesHeadAsian = Kits("head_", true, "_asian");
        data.playerSpritesHeadLatino = Kits("head_", true, "_latino");
        data.playerSpritesLegs = Kits("legs_", true);
        // Arms with the random sleeve gives 7 + 62 + 1 = 70 entries.
        data.playerSpritesArms = Arms("arm_", true);
        data.numbersFront = Sprites("number_front_", 10);
        // 124 is one colour per kit (62 teams × home and away); 62 is one per team.
        data.teamColorsNumbers = Colors(124, 0f);
        data.teamColorsMain = Colors(62, 0.3f);
        data.teamColorsSupport = Colors(62, 0.6f);

        PlayerSkinController skins = Add<PlayerSkinController>(Obj("PlayerSkinController", null));
        // These use no random kit, so each array has exactly 124 entries, indexed the same way as
        // the data arrays above.
        skins.bodySprites = Kits("player_body_", false);
        skins.headSprites = Kits("player_head_", false);
        skins.legSprites = Kits("player_legs_", false);
        skins.armSprites = Arms("player_arm_", false);
        // The twelve opponent arm sprites are indexed by their position in this list, from
        // big_asian at 0 to normal_white at 11.
        skins.opponentArmsSprites = Names("opponent_arm_", "big_asian", "big_european", "big_white", "big_black",
            "big_latino", "big_african", "normal_asian", "normal_african", "normal_latino", "normal_european",
            "normal_black", "normal_white");
        skins.numbersBack = Sprites("number_back_", 10);
        skins.numbersShoulder = Sprites("number_shoulder_", 10);

        Add<SocialController>(Obj("SocialController", null));
        Add<EveryplayController>(Obj("EveryplayController", null));
        Add<AdsTapdaq>(Obj("AdsTapdaq", null));

        Fields fields = Add<Fields>(Obj("Fields", null));
        // Six field prefabs, Field0 to Field5. Each one is built as a scene object with its sprite
        // and then passed to MakePrefab.
        fields.fieldsPrefabs = new GameObject[6];
        for (int i = 0; i < 6; i++) {
            GameObject f = Obj("Field" + i, null);
            Add<SpriteRenderer>(f).sprite = new Sprite("field_" + i);
            fields.fieldsPrefabs[i] = Engine.MakePrefab(f);
        }

        Add<UnityAnalyticsEvents>(Obj("UnityAnalyticsEvents", null));
        Add<AdsController>(Obj("AdsController", null));
        Add<UnibillIntegration>(Obj("UnibillIntegration", null));
        return unlocker;
    }

    /// <summary>One sprite per kit: team and team_away for each team, then "random" if asked.</summary>
    static Sprite[] Kits(string prefix, bool withRandom, string suffix = "") {
        // Layout: team i's home kit is at 2i and its away kit at 2i + 1. For example, buffalo (i =
        // 1) gives body_buffalo at 2 and body_buffalo_away at 3; the random kit, when present, is
        // last.
        Sprite[] s = new Sprite[Teams.Length * 2 + (withRandom ? 1 : 0)];
        for (int i = 0; i < Teams.Length; i++) {
            s[2 * i] = new Sprite(prefix + Teams[i] + suffix);
            s[2 * i + 1] = new Sprite(prefix + Teams[i] + "_away" + suffix);
        }
        if (withRandom) s[s.Length - 1] = new Sprite(prefix + "random" + suffix);
        return s;
    }

    /// <summary>Arms: the skin tones and plain sleeves, then a team sleeve per team, then the random one.</summary>
    static Sprite[] Arms(string prefix, bool withRandom) {
        Sprite[] s = new Sprite[7 + Teams.Length + (withRandom ? 1 : 0)];
        // The order of these seven names fixes indices 0 to 6. Team sleeves follow at 7 + i, so
        // default is at 7 and buffalo at 8.
        string[] first = { "african", "asian", "sleeve_black", "european", "latino", "sleeve_white", "unused" };
        for (int i = 0; i < first.Length; i++) s[i] = new Sprite(prefix + first[i]);
        for (int i = 0; i < Teams.Length; i++) s[7 + i] = new Sprite(prefix + "sleeve_" + Teams[i]);
        // With withRandom, the random sleeve fills the last slot, index 69.
        if (withRandom) s[s.Length - 1] = new Sprite(prefix + "sleeve_random");
        return s;
    }

    static Sprite[] Names(string prefix, params string[] names) {
        Sprite[] s = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++) s[i] = new Sprite(prefix + names[i]);
        return s;
    }

    // ------------------------------------------------------------------ the field

    static void BuildField() {
        // GameController is the first object of the field, so it wakes before the camera, the
        // player and the UI.
        Game = Add<GameController>(Obj("GameController", null));
        Add<Share>(Obj("Share", null));

        GameObject cam = Obj("Main Camera", null, 0f, 0f, -10f);
        cam.tag = "MainCamera";
        Camera camera = Add<Camera>(cam);
        camera.orthographic = true;
        // orthographicSize 5 shows ten units of height, y -5 to 5 around the camera. The player at
        // y -3 is on screen, and the end zone at y 6 is above the view.
        camera.orthographicSize = 5f;
        Add<Animator>(cam);
        Add<CameraFollow>(cam);
        Add<CameraAnimation>(cam);

        Player = Obj("Player", null, 0f, -3f);
        Player.tag = "Player";
        Add<Rigidbody2D>(Player);
        Box(Player, 1f, 1f, false);
        Add<PlayerController>(Player);
        PlayerSkin = Add<PlayerSkin>(Player);
        // The player's sprite parts are built by Dress, at the same offsets used for the ghost
        // below.
        Dress(PlayerSkin, Player.transform);
        PlayerGhosting ghosting = Add<PlayerGhosting>(Player);
        GameObject ghost = Obj("Ghost", null);
        PlayerGhost g = Add<PlayerGhost>(ghost);
        g.body = Spr("Body", ghost.transform, null, 0f, 0f);
        g.head = Spr("Head", ghost.transform, null, 0f, 0.4f);
        g.arml = Spr("ArmL", ghost.transform, null, -0.4f, 0.1f);
        g.armr = Spr("ArmR", ghost.transform, null, 0.4f, 0.1f);
        g.legl = Spr("LegL", ghost.transform, null, -0.2f, -0.4f);
        g.legr = Spr("LegR", ghost.transform, null, 0.2f, -0.4f);
        g.numberBackLeft = Spr("NumberBackLeft", ghost.transform, null, -0.1f, 0.1f);
        g.numberBackRight = Spr("NumberBackRight", ghost.transform, null, 0.1f, 0.1f);
        g.numberBackCenter = Spr("NumberBackCenter", ghost.transform, null, 0f, 0.1f);
        g.ball = Spr("Ball", ghost.transform, null, 0.3f, 0.3f);
        // The ghost is built as a scene object with its ten parts, then passed to MakePrefab as
        // the ghosting template.
        ghosting.ghostingPrefab = Engine.MakePrefab(ghost);
        // 100 entries, each 0.3.
        ghosting.ghostTimes = new float[100];
        for (int i = 0; i < ghosting.ghostTimes.Length; i++) ghosting.ghostTimes[i] = 0.3f;
        // Ghosting starts switched off on the player.
        ghosting.enabled = false;

        GameObject endZone = Obj("EndZone", null, 0f, 6f);
        endZone.tag = "EndZone";
        Box(endZone, 10f, 2f, true);

        // The defender keeps its place ahead of the camera, so a run that swerves right meets it
        // however far up the field it has gone; a run straight up the middle passes it.
        GameObject defender = Obj("Defender", cam.transform, 2.5f, 0.5f, 10f);
        defender.tag = "Enemy";
        Add<SpriteRenderer>(defender).sprite = new Sprite("defender");
        Box(defender, 1.2f, 3f, false);

        GameObject couch = Obj("DummyCouch", null, -4f, -5f);
        Add<SpriteRenderer>(couch).sprite = new Sprite("dummy_couch");
        Add<DummyCouch>(couch);

        GameObject photo = Obj("DummyPhoto", null, -4f, 4f);
        Add<SpriteRenderer>(photo).sprite = new Sprite("dummy_photo");
        // The photo's box passes true as its last argument, like the end zone and unlike the
        // player and defender.
        Box(photo, 1f, 1f, true);
        DummyPhoto dp = Add<DummyPhoto>(photo);
        dp.flash = Spr("Flash", photo.transform, new Sprite("flash")).gameObject;
    }

    /// <summary>
    /// Fills the PlayerSkin's renderers with empty sprites. Only the ball gets a sprite here; the
    /// offsets match the ghost's parts one for one.
    /// </summary>
    static void Dress(PlayerSkin s, Transform t) {
        s.body = Spr("Body", t, null, 0f, 0f);
        s.head = Spr("Head", t, null, 0f, 0.4f);
        s.arml = Spr("ArmL", t, null, -0.4f, 0.1f);
        s.armr = Spr("ArmR", t, null, 0.4f, 0.1f);
        s.legl = Spr("LegL", t, null, -0.2f, -0.4f);
        s.legr = Spr("LegR", t, null, 0.2f, -0.4f);
        s.numberBackLeft = Spr("NumberBackLeft", t, null, -0.1f, 0.1f);
        s.numberBackRight = Spr("NumberBackRight", t, null, 0.1f, 0.1f);
        s.numberBackCenter = Spr("NumberBackCenter", t, null, 0f, 0.1f);
        s.ball = Spr("Ball", t, new Sprite("ball"), 0.3f, 0.3f);
    }

    // ------------------------------------------------------------------ the screens

    static void BuildUi(PlayerUnlocker unlocker) {
        // UIController is created before any canvas, in keeping with the wake order.
        UI = Add<UIController>(Obj("UIController", null));
        UIController ui = UI;
        GameController gc = Game;

        // main menu
        GameObject menu = Canvas("MainMenu", true);
        UIMainMenu mm = MainMenu = Add<UIMainMenu>(menu);
        GameObject fig = Ui("Player", menu.transform, 0f, 300f);
        Add<Animator>(fig);
        UIFrontPlayerMainMenu front = Add<UIFrontPlayerMainMenu>(fig);
        front.body = Img("Body", fig.transform, null);
        front.head = Img("Head", fig.transform, null, 0f, 40f);
        front.arml = Img("ArmL", fig.transform, null, -40f, 10f);
        front.armr = Img("ArmR", fig.transform, null, 40f, 10f);
        front.legs = Img("Legs", fig.transform, null, 0f, -40f);
        Btn("Play", menu.transform, mm.ButtonStartGame, 0f, -200f);
        Button options = Btn("Options", menu.transform, mm.ButtonOptions, -300f, -700f);
        // The three badges differ only in their flags: Options gets isOptions, College gets
        // isCollege, and the Teams badge is the one given to the unlocker.
        Badge(options.transform, true, false);
        Btn("Shops", menu.transform, mm.ButtonShops, 300f, -700f);
        GameObject shops = Ui("ShopsPanel", menu.transform, 300f, -500f);
        mm.shopsAnim = Add<Animator>(shops);
        Button teams = Btn("Teams", shops.transform, mm.ButtonPlayerSelect, 0f, 0f);
        unlocker.uiNewBadge = Badge(teams.transform, false, false);
        Button college = Btn("College", shops.transform, mm.ButtonPlayerSelectCollege, 0f, 120f);
        Badge(college.transform, false, true);
        Btn("Kick", menu.transform, mm.ButtonChallangeKick, 0f, -400f);
        Btn("Leaderboards", menu.transform, ui.ShowSocial, 0f, -700f);
        mm.flagTDH1 = Btn("FlagTDH1", menu.transform, mm.ButtonFlagTDH1, -400f, 700f).gameObject;
        Button giftFlag = Btn("Gift", menu.transform, mm.ButtonFlagGiftCollege, 400f, 700f);
        Sprite giftOff = new Sprite("gift_off");
        // The same giftOff instance serves as the button's face and as the blink's off sprite.
        Face(giftFlag, giftOff);
        BlinkingImage blink = Add<BlinkingImage>(giftFlag.gameObject);
        blink.spriteOn = new Sprite("gift_on");
        blink.spriteOff = giftOff;
        // Blinking starts off. The same component is handed to the gift screen as flagBlinking.
        blink.enabled = false;
        mm.flagGift = giftFlag.gameObject;
        mm.flagGiftBlink = blink;

        // team selects, sharing one shop-entry prefab
        GameObject entry = ShopEntryPrefab();
        // Both screens get the one entry prefab. Each Back button hides its own screen through
        // UIController.
        UIPlayerSelect pro = PlayerSelect = TeamSelect("PlayerSelect", false, entry, ui.HidePlayerSelect);
        UIPlayerSelect col = PlayerSelectCollege = TeamSelect("PlayerSelectCollege", true, entry, ui.HidePlayerSelectCollege);

        // options
        GameObject opt = Canvas("Options", false);
        UIOptions o = Add<UIOptions>(opt);
        o.buttonUp = new Sprite("button_up");
        o.buttonDown = new Sprite("button_down");
        o.buttonDisabled = new Sprite("button_disabled");
        o.sfxOnSprite = new Sprite("sfx_on");
        o.sfxOffSprite = new Sprite("sfx_off");
        o.musicOnSprite = new Sprite("music_on");
        o.musicOffSprite = new Sprite("music_off");
        o.rightHandSprite = new Sprite("hand_right");
        o.leftHandSprite = new Sprite("hand_left");
        o.recordOn = new Sprite("record_on");
        o.recordOff = new Sprite("record_off");
        // The icon is a child of the button, so its path is Options/Sound/Icon, while
        // Options/Sound is the button.
        o.sfxIcon = Img("Icon", Btn("Sound", opt.transform, o.ButtonSFX, -200f, 600f).transform, null);
        o.musicIcon = Img("Icon", Btn("Music", opt.transform, o.ButtonMusic, 200f, 600f).transform, null);
        Button hand = Btn("Hand", opt.transform, o.ButtonHandSwitch, 0f, 450f);
        o.handIcon = Img("Icon", hand.transform, null);
        o.handSideText = Txt("Label", hand.transform, "", 0f, -60f);
        // The slider ranges from 0 to 3 and starts at 0. Its listener forwards every later change,
        // including those from `slide`, to SliderFingerDistance.
        Slider slider = Add<Slider>(Ui("FingerDistance", opt.transform, 0f, 300f));
        slider.minValue = 0f;
        slider.maxValue = 3f;
        slider.value = 0f;
        slider.onValueChanged.AddListener(o.SliderFingerDistance);
        o.fingerDistanceSlider = slider;
        Btn("DefaultDistance", opt.transform, o.SetDefaultFingerDistance, 300f, 300f);
        Button autoRec = Btn("AutoRecord", opt.transform, o.ButtonAutoRecord, -200f, 150f);
        o.autoRecImage = Face(autoRec, null);
        o.recordIcon = Img("Icon", autoRec.transform, null);
        Button faceCam = Btn("FaceCam", opt.transform, o.ButtonFaceCam, 200f, 150f);
        o.faceCamButton = faceCam;
        o.faceCamImage = Face(faceCam, null);
        o.removeAds = Btn("RemoveAds", opt.transform, o.ButtonRemoveAds, -200f, 0f).gameObject;
        Btn("Restore", opt.transform, o.ButtonRestore, 200f, 0f);
        Btn("OtherGames", opt.transform, o.ButtonOtherGames, -200f, -150f);
        Btn("Like", opt.transform, o.ButtonLike, 200f, -150f);
        Btn("Language", opt.transform, o.ToggleLanguages, -200f, -300f);
        Btn("Leaderboards", opt.transform, o.Leadeboards, 200f, -300f);
        Btn("Achievements", opt.transform, o.Achievements, -200f, -450f);
        Btn("Tutorial", opt.transform, o.Tutorial, 200f, -450f);
        // Both platform groups are built at the same spot. The log-in button exists only under
        // AndroidOnly.
        o.onlyIOS = Ui("IOSOnly", opt.transform, 0f, -600f);
        o.onlyAndroid = Ui("AndroidOnly", opt.transform, 0f, -600f);
        Button login = Btn("LogIn", o.onlyAndroid.transform, o.LogInLogOut);
        UILogoutButtonGoogle google = Add<UILogoutButtonGoogle>(login.gameObject);
        google.loggedIn = new Sprite("google_logged_in");
        google.loggedOut = new Sprite("google_logged_out");
        // "LOG IN" is only the starting label.
        google.subtitle1 = Txt("Label", login.transform, "LOG IN", 0f, -60f);
        google.icon = Img("Icon", login.transform, google.loggedOut);
        Btn("CloudLoad", opt.transform, o.ButtonCloudLoad, -200f, -750f);
        Btn("Everyplay", opt.transform, o.ButtonVisitEveryplay, 200f, -750f);
        Btn("Close", opt.transform, o.ButtonClose, 400f, 800f);

        // game over
        GameObject over = Canvas("GameOver", false);
        UIGameOver gov = Add<UIGameOver>(over);
        gov.frameImage = Img("Frame", over.transform, null);
        gov.bgPro = new Sprite("frame_pro");
        gov.bgCollege = new Sprite("frame_college");
        gov.getUp = Ui("GetUp", over.transform, 0f, 700f);
        Txt("Label", gov.getUp.transform, "GET UP");
        gov.badgeImage = Img("Badge", over.transform, null, 0f, 700f);
        gov.badge = gov.badgeImage.gameObject;
        gov.badgeSprites = badgeSprites;
        gov.scoreTouchdowns = Txt("Touchdowns", over.transform, "0", -200f, 500f);
        gov.scoreBest = Txt("Best", over.transform, "0", 200f, 500f);
        GameObject goFig = Ui("Player", over.transform, 0f, 200f);
        Add<Animator>(goFig);
        UIFrontPlayerGameOver goFront = Add<UIFrontPlayerGameOver>(goFig);
        goFront.body = Img("Body", goFig.transform, null);
        goFront.head = Img("Head", goFig.transform, null, 0f, 40f);
        goFront.arml = Img("ArmL", goFig.transform, null, -40f, 10f);
        goFront.armr = Img("ArmR", goFig.transform, null, 40f, 10f);
        goFront.legs = Img("Legs", goFig.transform, null, 0f, -40f);
        goFront.numberLeft = Img("NumberLeft", goFig.transform, null, -10f, 0f);
        goFront.numberRight = Img("NumberRight", goFig.transform, null, 10f, 0f);
        goFront.numberCenter = Img("NumberCenter", goFig.transform, null);
        Btn("PlayAgain", over.transform, gov.PlayAgain, 0f, -100f);
        Btn("Teams", over.transform, gov.ShowPlayerSelect, -300f, -250f);
        Btn("College", over.transform, gov.ShowPlayerSelectCollege, 300f, -250f);
        Btn("Share", over.transform, gov.ShareNative, -300f, -400f);
        Btn("Leaderboards", over.transform, gov.ShowLeaderboards, 300f, -400f);
        gov.shareReplay = Btn("ShareReplay", over.transform, gov.ShareEveryplay, -300f, -550f).gameObject;
        gov.removeAds = Btn("RemoveAds", over.transform, gov.RemoveAds, 300f, -550f).gameObject;
        // MoreGames shares RemoveAds' position, so the two overlap.
        gov.moreGames = Btn("MoreGames", over.transform, gov.MoreGames, 300f, -550f).gameObject;
        gov.achievements = Btn("Achievements", over.transform, gov.ShowAchievements, 0f, -700f).gameObject;
        gov.ratePopUp = Ui("RatePopUp", over.transform);
        gov.frameRateImage = Img("Frame", gov.ratePopUp.transform, null);
        Txt("Title", gov.ratePopUp.transform, "RATE US?", 0f, 100f);
        Btn("Rate", gov.ratePopUp.transform, gov.Rate, -150f, -100f);
        Btn("Close", gov.ratePopUp.transform, gov.HideRatePopUp, 150f, -100f);
        // The rate pop-up is built hidden inside the game-over canvas.
        gov.ratePopUp.SetActive(false);

        // in game, pause, the small screens
        GameObject inGame = Canvas("InGame", false);
        Btn("Pause", inGame.transform, gc.PauseGame, 450f, 850f);

        GameObject tackled = Canvas("Tackled", false);
        Txt("Title", tackled.transform, "TACKLED!", 0f, 300f);
        // Skip calls GameController.GameOver directly.
        Btn("Skip", tackled.transform, gc.GameOver, 0f, -300f);
        GameObject noAd = Ui("NoAdError", tackled.transform);
        Txt("Message", noAd.transform, "NO VIDEO AVAILABLE");
        // The lambda hides this NoAdError panel. The same object is handed to UIController as
        // noAdError further down.
        Btn("Close", noAd.transform, () => noAd.SetActive(false), 0f, -100f);
        noAd.SetActive(false);

        GameObject score = Canvas("Score", false);
        Txt("Title", score.transform, "TOUCHDOWN!");

        GameObject pause = Canvas("Pause", false);
        UIPause p = Add<UIPause>(pause);
        // Pause reuses the options sprites and the game-over frames, the same instances, rather
        // than creating new ones.
        p.sfxOnSprite = o.sfxOnSprite;
        p.sfxOffSprite = o.sfxOffSprite;
        p.musicOnSprite = o.musicOnSprite;
        p.musicOffSprite = o.musicOffSprite;
        p.rightHandSprite = o.rightHandSprite;
        p.leftHandSprite = o.leftHandSprite;
        p.bgPro = gov.bgPro;
        p.bgCollege = gov.bgCollege;
        p.frameImage = Img("Frame", pause.transform, null);
        Txt("Title", pause.transform, "PAUSED", 0f, 500f);
        p.sfxIcon = Img("Icon", Btn("Sound", pause.transform, p.ButtonSFX, -200f, 200f).transform, null);
        p.musicIcon = Img("Icon", Btn("Music", pause.transform, p.ButtonMusic, 200f, 200f).transform, null);
        Button pHand = Btn("Hand", pause.transform, p.ButtonHandSwitch, 0f, 0f);
        p.handIcon = Img("Icon", pHand.transform, null);
        p.handSideText = Txt("Label", pHand.transform, "", 0f, -60f);
        Btn("Resume", pause.transform, p.Unpause, 0f, -300f);

        GameObject retry = Canvas("Retry", false);
        Txt("Title", retry.transform, "RETRY");

        GameObject slowMo = Canvas("SlowMoSkills", true);
        UISlowMoSkills sms = Add<UISlowMoSkills>(slowMo);
        GameObject skills = Ui("Skills", slowMo.transform, -150f, -600f);
        sms.skillButtons = (RectTransform)skills.transform;
        // The two skill buttons are given no action here. The skills group itself is the
        // RectTransform handed to UISlowMoSkills.
        Btn("Skill1", skills.transform, null, 0f, 100f);
        Btn("Skill2", skills.transform, null, 0f, -100f);

        GameObject loading = Canvas("LoadingIAP", false);
        Txt("Title", loading.transform, "LOADING...");

        GameObject quit = Canvas("Quit", false);
        Txt("Title", quit.transform, "QUIT THE GAME?", 0f, 100f);
        Btn("No", quit.transform, ui.HideQuit, 0f, -100f);

        GameObject update = Canvas("Update", false);
        Txt("Title", update.transform, "NEW UPDATE!\nCOLLEGE TEAMS ARE HERE", 0f, 100f);
        Btn("Close", update.transform, ui.HideUpdate, 0f, -200f);

        GameObject tutorial = Canvas("SkillTutorial", false);
        Txt("Title", tutorial.transform, "SLOW-MO SKILLS", 0f, 300f);
        Btn("Close", tutorial.transform, ui.HideSkillTutorial, 0f, -500f);

        GameObject kick = Canvas("ChallangeKick", false);
        Add<UIChallange>(kick);
        Txt("Title", kick.transform, "KICK CHALLENGE", 0f, 200f);
        // Play loads scene 2, the kick scene that Commands.Start registered under that number.
        Btn("Play", kick.transform, () => Application.LoadLevel(2), 0f, -100f);
        Btn("Close", kick.transform, ui.HideChallangeKick, 0f, -250f);

        GameObject giftCanvas = Canvas("GiftCollege", false);
        UIGiftCollege gift = Add<UIGiftCollege>(giftCanvas);
        gift.stateLocked = Ui("Locked", giftCanvas.transform);
        Txt("Label", gift.stateLocked.transform, "TOUCHDOWNS TO THE NEXT GIFT", 0f, 100f);
        gift.nextGiftAmountText = Txt("NextGift", gift.stateLocked.transform, "");
        gift.stateReadyWithAd = Ui("ReadyWithAd", giftCanvas.transform);
        Btn("ShowAd", gift.stateReadyWithAd.transform, gift.ButtonShowAd);
        gift.stateDraw = Ui("ReadyToDraw", giftCanvas.transform);
        Btn("Draw", gift.stateDraw.transform, gift.ButtonDraw);
        gift.stateDone = Ui("Done", giftCanvas.transform);
        gift.teamNameText = Txt("TeamName", gift.stateDone.transform, "", 0f, 400f);
        GameObject giftFig = Ui("Player", gift.stateDone.transform, 0f, 100f);
        UIFrontPlayerGift giftFront = gift.playerGift = Add<UIFrontPlayerGift>(giftFig);
        giftFront.body = Img("Body", giftFig.transform, null);
        giftFront.head = Img("Head", giftFig.transform, null, 0f, 40f);
        giftFront.arml = Img("ArmL", giftFig.transform, null, -40f, 10f);
        giftFront.armr = Img("ArmR", giftFig.transform, null, 40f, 10f);
        giftFront.legs = Img("Legs", giftFig.transform, null, 0f, -40f);
        giftFront.numberLeft = Img("NumberLeft", giftFig.transform, null, -10f, 0f);
        giftFront.numberRight = Img("NumberRight", giftFig.transform, null, 10f, 0f);
        giftFront.numberCenter = Img("NumberCenter", giftFig.transform, null);
        giftFront.grayscaleMaterial = new Material("Grayscale");
        Btn("Customize", gift.stateDone.transform, gift.ButtonCustomize, 0f, -300f);
        // All four gift states are created and then hidden together, so none is visible until
        // UIGiftCollege shows one.
        foreach (GameObject state in new[] { gift.stateLocked, gift.stateReadyWithAd, gift.stateDraw, gift.stateDone }) {
            state.SetActive(false);
        }
        gift.noAdError = Ui("NoAdError", giftCanvas.transform);
        Txt("Message", gift.noAdError.transform, "NO VIDEO AVAILABLE");
        Btn("Close", gift.noAdError.transform, gift.HideNoAdError, 0f, -100f);
        gift.noAdError.SetActive(false);
        gift.buttonClose = Btn("Close", giftCanvas.transform, gift.ButtonClose, 400f, 800f).gameObject;
        gift.particles = new ParticleSystem[6];
        // Six confetti systems, Confetti0 to Confetti5, each on its own UI object.
        for (int i = 0; i < 6; i++) gift.particles[i] = Add<ParticleSystem>(Ui("Confetti" + i, giftCanvas.transform));
        gift.uiMainMenu = mm;
        gift.uiPlayerSelectCollege = col;
        gift.playerSkin = PlayerSkin;
        gift.flagBlinking = blink;

        // UIController receives every canvas built above, plus the customize, unlock-all and boost
        // panels of both team selects.
        ui.uiMainMenu = menu;
        ui.uiPlayerSelect = pro.gameObject;
        ui.uiPlayerSelectCollege = col.gameObject;
        ui.uiOptions = opt;
        ui.uiGameOver = over;
        ui.uiInGame = inGame;
        ui.uiTackled = tackled;
        ui.uiScore = score;
        ui.uiPause = pause;
        ui.uiRetry = retry;
        ui.uiSlowMoSkills = slowMo;
        ui.uiLoadingIAP = loading;
        ui.uiQuit = quit;
        ui.uiUpdate = update;
        ui.uiSkillTutorial = tutorial;
        ui.uiChallangeKick = kick;
        ui.uiGiftCollege = giftCanvas;
        ui.noAdError = noAd;
        ui.customize = pro.customizePanel;
        ui.unlockAll = pro.unlockAllPopUp;
        ui.boost = pro.boostPopUp;
        ui.customizeCollege = col.customizePanel;
        ui.unlockAllCollege = col.unlockAllPopUp;
        ui.boostCollege = col.boostPopUp;
    }

    /// <summary>The "new" badge: an Image named NewBadge on a menu button.</summary>
    static UINewBadge Badge(Transform button, bool isOptions, bool isCollege) {
        // The badge sits at offset (60, 60) on its button and is named NewBadge, so its path is
        // the button's path plus /NewBadge.
        Image img = Img("NewBadge", button, new Sprite("badge_new"), 60f, 60f);
        UINewBadge b = Add<UINewBadge>(img.gameObject);
        b.isOptions = isOptions;
        b.isCollege = isCollege;
        return b;
    }

    static GameObject ShopEntryPrefab() {
        // The entry is created directly with a RectTransform and no parent, then made into a
        // prefab. Its parts use offsets of 6, not the 40 of the menu figures.
        GameObject e = new GameObject("Entry", typeof(RectTransform));
        Add<Animator>(e);
        UIFrontPlayerShop s = Add<UIFrontPlayerShop>(e);
        s.body = Img("Body", e.transform, null);
        s.head = Img("Head", e.transform, null, 0f, 6f);
        s.arml = Img("ArmL", e.transform, null, -6f, 1f);
        s.armr = Img("ArmR", e.transform, null, 6f, 1f);
        s.legs = Img("Legs", e.transform, null, 0f, -6f);
        s.numberLeft = Img("NumberLeft", e.transform, null, -1.5f, 0f);
        s.numberRight = Img("NumberRight", e.transform, null, 1.5f, 0f);
        s.numberCenter = Img("NumberCenter", e.transform, null);
        s.grayscaleMaterial = new Material("Grayscale");
        return Engine.MakePrefab(e);
    }

    /// <summary>
    /// A team-select screen (pro or college). Its carousel is filled by UILoadShopData's own code,
    /// run once as the editor would, from the shop file under Application.dataPath.
    /// </summary>
    static UIPlayerSelect TeamSelect(string name, bool college, GameObject entry, Action back) {
        GameObject c = Canvas(name, false);
        UIPlayerSelect s = Add<UIPlayerSelect>(c);
        // isCollege is set on both the screen and its customize panel (below), so the two always
        // agree.
        s.isCollege = college;

        GameObject carousel = Ui("Carousel", c.transform, 0f, 200f);
        s.scrollRect = Add<ScrollRect>(carousel);
        s.scrollRectCanvasGroup = Add<CanvasGroup>(carousel);
        GameObject holder = Ui("Players", carousel.transform);
        RectTransform holderRect = (RectTransform)holder.transform;
        s.playerHolder = holderRect;
        // The holder is the scroll content, so moving holderRect scrolls the carousel.
        s.scrollRect.content = holderRect;
        s.center = (RectTransform)Ui("Center", carousel.transform).transform;

        s.nameText = Txt("Name", c.transform, "", 0f, 700f);
        s.badgeImage = Img("Badge", c.transform, null, 300f, 700f);
        s.newBadgeAway = Img("NewAway", c.transform, new Sprite("badge_new_away"), -300f, 700f).gameObject;
        s.requirementsText = Txt("Requirements", c.transform, "", 0f, -200f);
        s.bestScoreText = Txt("Best", c.transform, "", -300f, 850f);
        s.totalText = Txt("Total", c.transform, "", 300f, 850f);

        GameObject buttons = s.basicButtons = Ui("Buttons", c.transform);
        s.buttonLeft = Btn("Left", buttons.transform, s.ButtonLeft, -450f, 200f).gameObject;
        s.buttonRight = Btn("Right", buttons.transform, s.ButtonRight, 450f, 200f).gameObject;
        s.selectButton = Btn("Select", buttons.transform, s.SelectButton, 0f, -400f);
        s.selectText = Txt("Label", s.selectButton.transform, "SELECT");
        s.likeButton = Btn("Like", buttons.transform, s.LikeButton, 0f, -400f);
        s.customizeButton = Btn("Customize", buttons.transform, s.CustomizeButton, 300f, -400f);
        Btn("Back", buttons.transform, back, -400f, 850f);
        s.boostFlag = Btn("BoostFlag", buttons.transform, s.ShowBoost, 400f, 500f).gameObject;
        s.unlockAllFlag = Btn("UnlockAllFlag", buttons.transform, s.ShowUnlockAll, -400f, 500f).gameObject;
        s.boostedIcons = Img("Boosted", buttons.transform, new Sprite("boosted_icons"), 400f, 500f).gameObject;

        GameObject panel = s.customizePanel = Ui("Customize", c.transform);
        UIPlayerCustomize pc = Add<UIPlayerCustomize>(panel);
        pc.isCollege = college;
        s.nameTextCustomize = Txt("Name", panel.transform, "", 0f, 700f);
        pc.lockedText = Txt("Locked", panel.transform, "", 0f, -250f);
        pc.unlockedText = Txt("HomeAway", panel.transform, "", 0f, -350f);
        // Toggling and refreshing the label form one action, shared by both arrows, so each press
        // flips home and away once.
        Action homeAway = () => { s.ToggleHomeAway(); pc.UpdateHomeAwayText(); };
        pc.homeAwayLeft = Btn("HomeAwayLeft", panel.transform, homeAway, -300f, -350f);
        pc.homeAwayRight = Btn("HomeAwayRight", panel.transform, homeAway, 300f, -350f);
        Btn("SkinPrev", panel.transform, s.SkinColorPrevious, -300f, -450f);
        Btn("SkinNext", panel.transform, s.SkinColorNext, 300f, -450f);
        Btn("SleevePrev", panel.transform, s.SleevePrevious, -300f, -550f);
        Btn("SleeveNext", panel.transform, s.SleeveNext, 300f, -550f);
        Btn("Sleeves", panel.transform, s.ToggleSleeves, 0f, -550f);
        Button down = Btn("NumberDown", panel.transform, s.ButtonNumberDecrement, -300f, -650f);
        // Each number button keeps its tap action, and Holds adds a start and end pair that the
        // `press` and `release` commands reach by path.
        Holds[down.gameObject] = (s.NumberFastDecrementStart, s.NumberFastDecrementEnd);
        Button up = Btn("NumberUp", panel.transform, s.ButtonNumberIncrement, 300f, -650f);
        Holds[up.gameObject] = (s.NumberFastIncrementStart, s.NumberFastIncrementEnd);
        Btn("Done", panel.transform, s.EndCustomizationButton, 0f, -800f);
        panel.SetActive(false);

        GameObject boost = s.boostPopUp = Ui("Boost", c.transform);
        s.boostTitle = Txt("Title", boost.transform, "", 0f, 300f);
        s.nameTextBoost = Txt("Name", boost.transform, "", 0f, 200f);
        s.boostPrice = Txt("Price", boost.transform, "", 0f, 0f);
        s.boostPurchaseButton = Btn("Buy", boost.transform, s.BoostIAP, 0f, -200f);
        Btn("Close", boost.transform, s.HideBoost, 300f, 300f);
        boost.SetActive(false);

        GameObject all = s.unlockAllPopUp = Ui("UnlockAll", c.transform);
        Txt("Title", all.transform, "UNLOCK ALL TEAMS", 0f, 300f);
        s.unlockAllPrice = Txt("Price", all.transform, "", 0f, 0f);
        s.unlockAllPurchaseButton = Btn("Buy", all.transform, s.UnlockAllIAP, 0f, -200f);
        Btn("Close", all.transform, s.HideUnlockAll, 300f, 300f);
        all.SetActive(false);

        s.newBadge = new Sprite("badge_new");
        s.mvpBadge = badgeSprites[0];
        s.superstarBadge = badgeSprites[1];
        s.championBadge = badgeSprites[2];
        s.legendBadge = badgeSprites[3];
        s.hallOfFameBadge = badgeSprites[4];
        s.playerSkin = PlayerSkin;

        // The `drag` command calls begin, then move, then end. The move shifts the holder's x by
        // dx: from 0, `drag PlayerSelect/Carousel -140` leaves it at -140, one grid width.
        Views[carousel] = (s.BeginDrag,
            dx => holderRect.anchoredPosition = holderRect.anchoredPosition + new Vector2(dx, 0f),
            s.EndDrag);

        UILoadShopData load = Add<UILoadShopData>(holder);
        load.isCollege = college;
        load.playerPrefab = entry;
        // Entries are laid out 140 apart, the width one carousel step moves.
        load.gridWidth = 140;
        load.load = true;
        load.position = true;
        // Runs the loader once here; this fills the holder with entries made from the prefab.
        Engine.RunEditorUpdate(load);
        // Each direct child of the holder must carry UIFrontPlayerShop. It is renamed to that
        // entry's ID, so commands can name a team as PlayerSelect/Players/ID.
        foreach (Transform t in holder.transform) t.name = t.GetComponent<UIFrontPlayerShop>().GetID();
        return s;
    }
}
