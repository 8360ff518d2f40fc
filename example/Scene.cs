// The game's scene, built in code: what the scripts look up by name or use through their fields,
// with blank placeholder sprites. The prefabs stay under an inactive holder, out of GameObject.Find's sight.
using System.Linq;
using Game.Common;
using Game.Core;
using Game.IAP;
using Game.Popups;
using Game.Scene;
using Game.Scene.Popups;
using mygame;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// The name Program.Start registers Build under and then loads.
    /// </summary>
    public const string Name = "Main";

    /// <summary>
    /// The parent is set before the position, so x and y are local to it. Deactivation comes last,
    /// after parenting.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Makes count 1×1 sprites named prefix plus index: Sprites("x", 9) gives x0 to x8. These names
    /// are what Program's show command prints.
    /// </summary>
    static Sprite[] Sprites(string prefix, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i, 1, 1)).ToArray();
    }

    /// <summary>
    /// A null sprite leaves the renderer without one, as for Ball, noPer, number and shield.
    /// </summary>
    static SpriteRenderer SpriteObj(string name, GameObject parent, Sprite sprite, float x = 0, float y = 0, bool active = true)
    {
        var renderer = Make(name, parent, x, y, active).AddComponent<SpriteRenderer>();
        renderer.sprite = sprite;
        return renderer;
    }

    static Text TextObj(string name, GameObject parent, string text, bool active = true)
    {
        var t = Make(name, parent, 0, 0, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static GameObject AnimObj(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        var go = Make(name, parent, x, y, active);
        go.AddComponent<Animation>();
        return go;
    }

    static Image ImageObj(string name, GameObject parent, Sprite sprite = null, bool active = true)
    {
        var image = Make(name, parent, 0, 0, active).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// action becomes a listener on the AnimatedButton's onClick. Program's click command reaches
    /// these buttons through OnPointerClick, not through Button.
    /// </summary>
    static GameObject AnimatedButtonObj(string name, GameObject parent, UnityAction action, bool active = true)
    {
        var go = Make(name, parent, 0, 0, active);
        go.AddComponent<Animator>();
        go.AddComponent<AnimatedButton>().onClick.AddListener(action);
        return go;
    }

    /// <summary>
    /// A basket: hoops, net with its centre and separator, effects, and the next basket's height
    /// range (Basket1 to Basket2); a shield basket also has its wall.
    /// </summary>
    static GameObject Basket(string name, GameObject parent, bool shield)
    {
        var basket = AnimObj(name, parent);
        basket.AddComponent<BasketController>();
        SpriteObj("Hoop1", basket, new Sprite("hoop", 1.2f, 0.2f));
        SpriteObj("Hoop2", basket, new Sprite("hoop", 1.2f, 0.2f)).gameObject.AddComponent<NetHoop2>();
        AnimObj("DragIt", basket, 0, -1, false);
        AnimObj("Star", basket, 0, 0.8f, false);
        var container = Make("NetContrainer", basket, 0, -0.3f);
        var net = AnimObj("Net", container);
        // Nine sprites, x0 to x8, for the net's NetCollision.
        net.AddComponent<NetCollision>().scoreImage = Sprites("x", 9);
        Make("NetCenter", net, 0, -0.2f);
        Make("NetSeparator", container, 0, -0.4f).AddComponent<NetSeparator>();
        AnimObj("SmallCircle", container, 0, 0, false);
        AnimObj("BigCircle", container, 0, 0, false);
        // Perfect and Score start inactive, each holding a child with no sprite (noPer, number).
        SpriteObj("noPer", AnimObj("Perfect", container, 0, 0.6f, false), null);
        SpriteObj("number", AnimObj("Score", container, 0, 0.6f, false), null);
        // Offsets from the basket: a copy at y -2.5 puts Basket1 at -0.5 and Basket2 at 1.0 in
        // world space, the height range the summary names.
        Make("Basket1", basket, 0, 2);
        Make("Basket2", basket, 0, 3.5f);
        if (shield)
        {
            // The wall sits 0.7 to the right under Shields. BasketMapController mirrors Shields' x
            // scale for a basket on the left.
            SpriteObj("shield", AnimObj("Shields", basket), null, 0.7f, 0.5f).gameObject.AddComponent<EdgeCollider2D>();
        }
        return basket;
    }

    public static void Build()
    {
        // basketPrefab itself stays active and is hidden only by this holder. Copies instantiated
        // outside the holder are therefore not hidden by it.
        var prefabs = Make("Prefabs", null, 0, 0, false);
        var basketPrefab = Basket("Basket", prefabs, false);

        var camera = Make("Main Camera", null, 0, 0);
        // Camera.main looks for the MainCamera tag. A z of -10, overriding Make's 0, puts the
        // camera in front of the sprites at z 0.
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().smoothSpeed = 0.3f;

        var background = SpriteObj("Background", null, new Sprite("background", 4, 8));
        background.gameObject.AddComponent<FullBackground>();

        // Markers with no components: the borders at x ±2.8 and the centre marks at ±0.4. Bottom,
        // 6 below the origin, carries GameOverEvent.
        Make("LeftBorder", null, -2.8f, 0);
        Make("RightBorder", null, 2.8f, 0);
        Make("CenterLeft", null, -0.4f, 0);
        Make("CenterRight", null, 0.4f, 0);
        Make("Bottom", null, 0, -6).AddComponent<GameOverEvent>();

        // Two copies of the basket prefab: left at (-1.5, -2.5), the same spot as BasketPosStart,
        // and right at (1.5, 0.8). GameManager gets them below as basketSelected and basketTarget.
        var left = Object.Instantiate(basketPrefab, new Vector3(-1.5f, -2.5f, 0), Quaternion.identity);
        var right = Object.Instantiate(basketPrefab, new Vector3(1.5f, 0.8f, 0), Quaternion.identity);
        var basketPosStart = Make("BasketPosStart", null, -1.5f, -2.5f);
        // The ball starts half a unit under the left basket, at the BallPosStart position.
        var ballPosStart = Make("BallPosStart", null, -1.5f, -3.0f);
        var ball = SpriteObj("Ball", null, null, -1.5f, -3.0f).gameObject;
        ball.AddComponent<Rigidbody2D>();
        // Program's ball command finds this collider by the path Ball/Ball Trigger, so both names
        // must stay as they are.
        Make("Ball Trigger", ball).AddComponent<Collider2D>();

        var canvas = Make("Canvas");
        var homeObj = Make("HomeScene");
        // BallShop shares this object with HomeScene because showShop fetches HomeScene with
        // GetComponent. DimPanel starts inactive; BaseScene.OpenPopup turns it on when a popup
        // darkens the background.
        var home = homeObj.AddComponent<HomeScene>();
        homeObj.AddComponent<BallShop>();
        home.darkBackground = Make("DimPanel", homeObj, 0, 0, false);
        home.leaderboard = "leaderboard_high_score";

        var bg = ImageObj("Bg", canvas);
        var logo = Make("Logo", canvas);
        var btnTop = Make("BtnTop", canvas);
        var dragIt = Make("DragIt", canvas);
        // Children of BtnTop in this order, which Program's click index counts: 0 BtnSettings, 1
        // BtnStarShop, 2 BtnCustomize, 3 BtnLeaderboard, 4 BtnSound, 5 BtnMusic, 6 BtnVideo.
        AnimatedButtonObj("BtnSettings", btnTop, home.OnSettingsButtonPressed);
        AnimatedButtonObj("BtnStarShop", btnTop, home.OnStarShopPressed);
        AnimatedButtonObj("BtnCustomize", btnTop, home.OnCustomizedButtonPressed);
        AnimatedButtonObj("BtnLeaderboard", btnTop, home.OnShowLeaderBoard);
        // The sound and music buttons also get Images, which GameManager receives as bgSound and
        // bgMusic.
        var bgSound = AnimatedButtonObj("BtnSound", btnTop, home.OnSoundButtonPressed).AddComponent<Image>();
        var bgMusic = AnimatedButtonObj("BtnMusic", btnTop, home.OnMusicButtonPressed).AddComponent<Image>();
        home.btnVideoObj = Make("BtnVideo", btnTop);
        // BtnVideo has a plain Button, so the click command fires startTimer only while it is
        // interactable.
        home.btnVideoObj.AddComponent<Button>().onClick.AddListener(home.startTimer);
        home.timerVideoText = TextObj("TimerVideo", home.btnVideoObj, "10 min");
        home.timerObj = Make("Timer", canvas, 0, 0, false);
        home.timerText = TextObj("Text", home.timerObj, "10:00");
        var btnPause = AnimatedButtonObj("BtnPause", canvas, home.OnPauseGamePressed, false);
        var starPointObj = Make("StarPoint", canvas, 0, 0, false);
        home.starImage = AnimObj("StarImage", starPointObj);
        var numberStars = TextObj("Number", starPointObj, "0");
        // starPoint is set through EngineHost by field name, as are the later SetSerialized
        // fields. The string must match the field's name in HomeScene.
        EngineHost.SetSerialized(home, "starPoint", numberStars);
        // ParentGame, which holds the score text, starts inactive.
        var parentGame = Make("ParentGame", canvas, 0, 0, false);

        var scoreManager = Make("ScoreManager").AddComponent<ScoreManager>();
        scoreManager.scoreText = TextObj("Score", parentGame, "0");
        var sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        var soundManager = sound.AddComponent<SoundManager>();
        soundManager.perfectClip = new AudioClip("perfect");
        soundManager.noPerfectClip = new AudioClip("no_perfect");
        var ads = Make("AdsManager");
        ads.AddComponent<AdsManager>();
        ads.AddComponent<GoogleMobileAdsScript>();
        Make("IAPManager").AddComponent<Purchaser>();
        // The same leaderboard id as HomeScene's.
        Make("PlayGames").AddComponent<GooglePlayServiceManager>().leaderboard = "leaderboard_high_score";

        var gameOver = Make("GameOver").AddComponent<GameOver>();
        // Each popup object gets an inactive child named Panel. The name repeats under GameOver,
        // beforeGameOver, GamePausePopup and StarShop, so Panel alone is ambiguous; each script
        // gets its own panel through the field set here.
        gameOver.gameOverUIParent = Make("Panel", gameOver.gameObject, 0, 0, false);
        gameOver.yourScore = TextObj("YourScore", gameOver.gameOverUIParent, "0");
        gameOver.highScore = TextObj("HighScore", gameOver.gameOverUIParent, "0");
        var before = Make("beforeGameOver").AddComponent<beforeGameOver>();
        before.beforeGameOverUIParent = Make("Panel", before.gameObject, 0, 0, false);
        var loading = Make("Loading", before.beforeGameOverUIParent).AddComponent<LoadingBall>();
        loading.LoadingBar = ImageObj("Bar", loading.gameObject).transform;
        EngineHost.SetSerialized(loading, "speed", 20f);
        var pause = Make("GamePausePopup").AddComponent<GamePausePopup>();
        pause.gamePauseUIParent = Make("Panel", pause.gameObject, 0, 0, false);
        var starShop = Make("StarShop").AddComponent<StarShop>();
        starShop.starShopUiParent = Make("Panel", starShop.gameObject, 0, 0, false);

        var managerObj = Make("GameManager");
        // Built under the inactive holder. checkGenNextBasket copies it only on moves 4, 9 and 14
        // and returns null on every other move.
        var shieldBasket = Basket("ShieldBasket", prefabs, true);
        var map = managerObj.AddComponent<BasketMapController>();
        map.shieldBasket = shieldBasket;
        map.shieldMoves = new[] { 4, 9, 14 };
        // Four wall sprites, wall0 to wall3, the same count as the theme sprites.
        managerObj.AddComponent<BasketShieldWallManager>().wall = Sprites("wall", 4);
        var manager = managerObj.AddComponent<GameManager>();
        EngineHost.SetSerialized(manager, "basketSelected", left);
        EngineHost.SetSerialized(manager, "basketTarget", right);
        // Only the plain prefab; shield baskets come from BasketMapController.
        manager.basket = new[] { basketPrefab };
        manager.hoop1 = Sprites("hoop1_", 9);
        manager.hoop2 = Sprites("hoop2_", 9);
        manager.ballSelected = ball;
        manager.spriteBall = Sprites("ball", 6);
        manager.spriteTheme = Sprites("theme", 4);
        // Index 0 is off and 1 is on. SettingsPopup gets this same array as onOffImage.
        manager.spriteOnOff = new[] { new Sprite("off", 1, 1), new Sprite("on", 1, 1) };
        manager.bg = bg;
        manager.bgSound = bgSound;
        manager.bgMusic = bgMusic;
        manager.logo = logo;
        manager.btnTop = btnTop;
        manager.dragIt = dragIt;
        manager.btnPause = btnPause;
        manager.parentGame = parentGame;
        manager.starPointObj = starPointObj;
        manager.numberStars = numberStars;
        manager.ballPosStart = ballPosStart.transform;
        manager.basketPosStart = basketPosStart.transform;
        manager.scoreManager = scoreManager;
        manager.starsSystem = managerObj.AddComponent<StarsSystem>();

        // Must run after the manager's sprite arrays are set, because the popups copy spriteOnOff,
        // spriteBall and spriteTheme from it.
        BuildPopups(prefabs, manager);
    }

    /// <summary>
    /// Each popup template is bound to a Resources path, which BaseScene.OpenPopup loads and
    /// instantiates under the scene; BallShop.showShop opens Popups/BallShopPopup this way. The
    /// item templates are not registered; the shop generators reach them through their fields.
    /// </summary>
    static void BuildPopups(GameObject prefabs, GameManager manager)
    {
        var settingsObj = Make("SettingsPopup", prefabs);
        var settings = settingsObj.AddComponent<SettingsPopup>();
        settings.bgSoundObj = ImageObj("Sound", settingsObj).gameObject;
        settings.bgMusicObj = ImageObj("Music", settingsObj).gameObject;
        settings.onOffImage = manager.spriteOnOff;
        Resources.Register("Popups/SettingsPopup", settingsObj);

        var ballItem = Make("BallItem", prefabs);
        // BallPrefabs.setItem adds its click listener to this Button, so the item needs one;
        // ThemeItem has one for the same reason.
        ballItem.AddComponent<Button>();
        var ballPrefabs = ballItem.AddComponent<BallPrefabs>();
        ballPrefabs.ballImage = ImageObj("Ball", ballItem);
        ballPrefabs.bg_deactive = Make("BgDeactive", ballItem);
        ballPrefabs.bg_price_deactive = Make("PriceDeactive", ballItem);
        // The price text sits under PriceDeactive, which setItem shows only while the ball is
        // locked, so an unlocked ball shows no price.
        ballPrefabs.priceText = TextObj("Price", ballPrefabs.bg_price_deactive, "");
        ballPrefabs.ball_deactive = Make("BallDeactive", ballItem);
        ballPrefabs.ballSelect = Make("Selected", ballItem);

        var themeItem = Make("ThemeItem", prefabs);
        themeItem.AddComponent<Button>();
        var themePrefabs = themeItem.AddComponent<ThemePrefabs>();
        themePrefabs.themeImage = ImageObj("Theme", themeItem);
        themePrefabs.bg_price_deactive = Make("PriceDeactive", themeItem);
        themePrefabs.priceText = TextObj("Price", themePrefabs.bg_price_deactive, "");
        themePrefabs.themeSelect = Make("Selected", themeItem);

        var shopObj = Make("BallShopPopup", prefabs);
        shopObj.AddComponent<BallShopPopup>();
        var balls = Make("GenBallShop", shopObj).AddComponent<GenBallShop>();
        balls.ballPrefabs = ballItem;
        // Six balls at 100 each, one per spriteBall sprite. The themes below are four at 200, with
        // locked sprites theme_locked0 to theme_locked3.
        balls.numberBall = 6;
        balls.ballImage = manager.spriteBall;
        balls.ballPrice = 100;
        var themes = Make("GenThemeShop", shopObj).AddComponent<GenThemeShop>();
        themes.themePrefabs = themeItem;
        themes.numberTheme = 4;
        themes.themeImage = manager.spriteTheme;
        themes.themeImageDeactive = Sprites("theme_locked", 4);
        themes.themePrice = 200;
        Resources.Register("Popups/BallShopPopup", shopObj);
    }
}
