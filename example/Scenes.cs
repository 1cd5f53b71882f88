/*
 * Builds each scene in code when a level name is loaded. Load picks MenuScene or GameScene by
 * name, and each one creates GameObjects, adds the game's script components and fills their public
 * fields with the objects it has just made. Every GameObject adds itself to Engine.Objects in its
 * constructor, so creating it is enough to put it in the scene. Engine.Step empties the scene
 * before it calls SceneLoader, so each builder starts from an empty object list. The Ui helpers
 * make the UI objects, and whether each one starts active decides what Find and FindObjectsOfType
 * can see.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, as Unity would load them: every object that the scripts
/// find by name and every inspector field that they use. Sprites are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Load matches these names. The builders also hand them to the scripts: GameLevel goes to the
    /// menu's playGameLevel and MenuLevel to the pause menu's mainMenuLevel, so LoadLevel moves
    /// between the two scenes.
    /// </summary>
    public const string MenuLevel = "MainMenu", GameLevel = "Game";
    /// <summary>
    /// Program's wait command divides the seconds by this: wait 1 gives 1 / 0.02 = 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;

    /// <summary>Engine.SceneLoader: builds the scene of that name.</summary>
    public static void Load(string level)
    {
        // An unknown name throws ArgumentException, and Program's command loop prints its message.
        if (level == MenuLevel) MenuScene();
        else if (level == GameLevel) GameScene();
        else throw new ArgumentException("No scene named " + level);
    }

    public static void MenuScene()
    {
        // The sounds are root objects, not UI objects, and each carries an AudioSource.
        foreach (string sound in new[] { "Click", "ClickButton", "MarketBuy", "Upgrade" }) new GameObject(sound, typeof(AudioSource));
        GameObject canvas = Ui("Canvas");

        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.playGameLevel = GameLevel;
        // Panels start inactive. Because activeInHierarchy follows the parents, everything under a
        // panel, such as ShopCoins, stays hidden from Find until the panel is set active.
        menu.shopMenu = Ui("ShopMenu", canvas, false);
        menu.diamondShop = Ui("DiamondShop", canvas, false);
        menu.diamondBtn = Button("DiamondShopButton", canvas);
        menu.settings = Ui("SettingsMenu", canvas, false);
        menu.settingsBtn = Button("SettingsButton", canvas);
        menu.leaderboardMenu = Ui("LeaderboardMenu", canvas, false);
        menu.leaderboardBTN = Button("LeaderboardButton", canvas);

        // The power-up upgrades and the ad reward are on the menu screen; the coin exchange and
        // the diamond upgrades are in their panels.
        ShopHandler shop = new GameObject("ShopHandler").AddComponent<ShopHandler>();
        shop.powerup1Text = Ui<Text>("GoldModeText", canvas).gameObject;
        shop.powerup2Text = Ui<Text>("DoublePointsText", canvas).gameObject;
        shop.powerup3Text = Ui<Text>("SafeModeText", canvas).gameObject;
        shop.powerup4Text = Ui<Text>("DoubleJumpText", canvas).gameObject;
        shop.btnPowerup1 = Button("GoldModeButton", canvas);
        shop.btnPowerup2 = Button("DoublePointsButton", canvas);
        shop.btnPowerup3 = Button("SafeModeButton", canvas);
        shop.btnPowerup4 = Button("DoubleJumpButton", canvas);
        shop.coinText = Ui<Text>("Coins", canvas);
        shop.diamondText = Ui<Text>("Diamonds", canvas);
        shop.coinText2 = Ui<Text>("ShopCoins", menu.shopMenu);
        shop.diamondText2 = Ui<Text>("ShopDiamonds", menu.shopMenu);
        shop.freeDiaText = Ui<Text>("FreeDiamondsText", canvas);
        shop.freeDiaText.text = "WATCH A VIDEO FOR FREE DIAMONDS";
        shop.comeBackTxt = Ui<Text>("ComeBackText", canvas);
        shop.comeBackTxt.text = "COME BACK LATER FOR MORE";
        shop.watchAdsBtn = Button("WatchAdsButton", canvas);
        shop.upgradeGoldDiamondText = Ui<Text>("GoldDiamondText", menu.diamondShop);
        shop.upgradeScoreDiamondText = Ui<Text>("ScoreDiamondText", menu.diamondShop);
        shop.btnDiamondGold = Button("GoldDiamondButton", menu.diamondShop);
        shop.btnDiamondScore = Button("ScoreDiamondButton", menu.diamondShop);
        // Built like a button, this is an Image on a UI object.
        shop.imageDiamondGold = Button("GoldDiamondImage", menu.diamondShop);
        shop.btnBuyPlayer2 = Button("BuyPlayer2Button", menu.diamondShop);
        shop.btnSelectPlayer1 = Button("SelectPlayer1Button", menu.diamondShop);
        shop.btnSelectPlayer2 = Button("SelectPlayer2Button", menu.diamondShop);
        shop.player2BuyText = Ui<Text>("Player2Text", menu.diamondShop);
        // Sprite.Create ignores its arguments, so the six sprites are interchangeable blanks.
        shop.DiamondUpgradeSprites = new Sprite[6];
        for (int i = 0; i < 6; i++) shop.DiamondUpgradeSprites[i] = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2());

        FbHolder fb = new GameObject("FbHolder").AddComponent<FbHolder>();
        menu.fbHolder = fb;
        fb.loginBtn = Button("LoginButton", canvas);
        fb.logoutBtn = Button("LogoutButton", canvas);
        fb.profilePic = Ui<Image>("ProfilePicture", canvas);
        fb.userNameText = Ui<Text>("UserName", canvas);
        // The row template sits beside the list, not in it, since each query empties the list.
        fb.scoreEntryPanel = Ui("ScoreEntry", menu.leaderboardMenu);
        // Instantiate copies the children along with their components, so each clone of ScoreEntry
        // has these four named children for Transform.Find.
        Ui<Text>("FrndName", fb.scoreEntryPanel);
        Ui<Text>("FrndScore", fb.scoreEntryPanel);
        Ui<Image>("FriendAvatar", fb.scoreEntryPanel);
        Ui<Image>("AchievementAvatar", fb.scoreEntryPanel);
        GameObject view = Ui("ScrollView", menu.leaderboardMenu);
        // A sizeDelta of 400 by 900 gives a rect from (-200, -450) to (200, 450).
        view.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 900);
        fb.scrollContainPanel = Ui<GridLayoutGroup>("ScrollContent", view).gameObject;
        fb.scrollContainPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 900);
    }

    public static void GameScene()
    {
        PlayerController player = new GameObject("Player").AddComponent<PlayerController>();
        // Transform positions are world positions, so x = -6 holds whatever the parent is.
        player.transform.position = new Vector3(-6, 0, 0);
        Scroll background = new GameObject("Background", typeof(Renderer)).AddComponent<Scroll>();
        background.speed = 0.1f;
        new GameObject("PlatformDestructionPoint").transform.position = new Vector3(-20, 0, 0);

        // The prefabs are inactive objects, so Find and FindObjectsOfType pass them by.
        GameObject platform = new GameObject("Platform", typeof(PlatformDestroyer));
        // Copy keeps activeSelf, so clones of an inactive prefab also start inactive.
        platform.SetActive(false);
        ObjectPooler platformPool = new GameObject("PlatformPooler").AddComponent<ObjectPooler>();
        platformPool.pooledObject = platform;
        platformPool.pooledAmount = 5;
        GameObject coin = new GameObject("Coin");
        coin.SetActive(false);
        ObjectPooler coinPool = new GameObject("CoinPooler").AddComponent<ObjectPooler>();
        coinPool.pooledObject = coin;
        coinPool.pooledAmount = 20;
        GameObject generator = new GameObject("PlatformGenerator");
        // The same object at x = 10 holds the CoinGenerator and also serves as the GameManager's
        // platformGenerator.
        generator.transform.position = new Vector3(10, 0, 0);
        CoinGenerator coins = generator.AddComponent<CoinGenerator>();
        coins.coinPool = coinPool;
        coins.distanceBetweenCoins = 0.5f;

        ScoreManager score = new GameObject("ScoreManager").AddComponent<ScoreManager>();
        // GameScene has no Canvas, so its UI objects are at the root.
        score.scoreText = Ui<Text>("Score");
        score.hiScoreText = Ui<Text>("HighScore");
        score.coinText = Ui<Text>("CoinCount");
        score.diamondText = Ui<Text>("DiamondCount");
        score.newHSScoreText = Ui<Text>("NewHighScoreText", null, false);
        score.newHSScoreText.text = "NEW HIGH SCORE!";
        score.pointsPerSecond = 5;
        score.scoreIncreasing = true;

        PauseMenu pause = new GameObject("PauseMenu").AddComponent<PauseMenu>();
        pause.mainMenuLevel = MenuLevel;
        pause.pauseMenu = Ui("PausePanel", null, false);
        pause.pauseButton = Button("PauseButton", null);
        pause.TimerText = Ui<Text>("TimerText", null, false).gameObject;

        PowerupManager powerups = new GameObject("PowerupManager").AddComponent<PowerupManager>();
        powerups.goldModeIndicator = Ui("GoldModeIndicator", null, false);
        powerups.safeModeIndicator = Ui("SafeModeIndicator", null, false);
        powerups.doublePointsIndicator = Ui("DoublePointsIndicator", null, false);
        powerups.doubleJumpIndicator = Ui("DoubleJumpIndicator", null, false);

        // Engine.Step only wakes scripts on objects active in the hierarchy, so DeathMenu gets no
        // Awake call until it is shown.
        DeathMenu death = Ui<DeathMenu>("DeathMenu", null, false);
        death.coinRewardTXT = Ui<Text>("CoinRewardText", death.gameObject);
        death.videoAdsBtn = Button("VideoAdsButton", death.gameObject);
        death.freeCoinsTXT = Ui<Text>("FreeCoinsText", death.gameObject);
        death.freeCoinsTXT.text = "WATCH A VIDEO FOR FREE COINS";

        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.platformGenerator = generator.transform;
        manager.thePlayer = player;
        manager.theDeathScreen = death;
    }

    /// <summary>
    /// Adding RectTransform among the types makes this a UI object. A null parent leaves it at the
    /// root, and active sets only activeSelf.
    /// </summary>
    static GameObject Ui(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name, typeof(RectTransform));
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Returns the added component, not the GameObject.
    /// </summary>
    static T Ui<T>(string name, GameObject parent = null, bool active = true) where T : Component =>
        Ui(name, parent, active).AddComponent<T>();

    /// <summary>
    /// A button here is only an Image on a UI object. Program's Click calls the handler method
    /// through reflection instead.
    /// </summary>
    static GameObject Button(string name, GameObject parent) => Ui<Image>(name, parent).gameObject;
}
