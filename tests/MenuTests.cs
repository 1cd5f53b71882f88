/*
 * Checks the menu scene: panels, shop purchases and their stored prices, diamond upgrades,
 * character two, rewarded ads, and Facebook sign-in with its leaderboard. Tests seed PlayerPrefs,
 * and sometimes sign-in or friend scores, before Load so the scene's start-up reads them.
 * ShopHandler, MainMenu and FbHolder methods are called directly or by name through Call. A frame
 * is stepped so labels refresh. Results are read from PlayerPrefs, public fields, label text,
 * active objects, playing sounds and Output. SceneTest resets sign-in, friend scores and the ad
 * result before each test, so every case starts signed out with ads finishing.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void J1_MenuStartShowsLoginAndLoadsProgress()
    {
        // Values are set before Load so the start-up labels show them. The coin label has a
        // leading space.
        PlayerPrefs.SetInt("Coins", 700);
        PlayerPrefs.SetInt("Cost2", 1000);
        Load(Scenes.MenuLevel);
        Assert.True(Shown("LoginButton"));
        Assert.False(Shown("LogoutButton"));
        Assert.False(Shown("ProfilePicture"));
        Assert.Equal(" 700", TextOf("Coins"));
        Assert.Contains("1000 Coins", TextOf("DoublePointsText"));
    }

    [Fact]
    public void J1_SignedInMenuStartPostsScoreAndKeepsLoginHidden()
    {
        // Signing in before Load means start-up sees a signed-in user. It posts the stored 42 as
        // that user's score and fills one leaderboard row.
        FB.LogInWithReadPermissions(null, result => { });
        PlayerPrefs.SetFloat("HighScore", 42);
        Load(Scenes.MenuLevel);
        Assert.False(Shown("LoginButton"));
        Assert.Equal(42, FB.Scores[FB.UserId].score);
        Assert.Equal(1, Get("ScrollContent").transform.childCount);
    }

    [Fact]
    public void J2_PlayLoadsTheGameScene()
    {
        Load(Scenes.MenuLevel);
        Find<MainMenu>().PlayGame();
        // Two frames let the scene switch finish: the menu is gone and GameManager exists.
        Frames(2);
        Assert.Null(Find<MainMenu>());
        Assert.NotNull(Find<GameManager>());
    }

    [Theory]
    [InlineData("Shop", "ExitShop", "ShopMenu", "DiamondShopButton")]
    [InlineData("DiamondShop", "ExitDiamondShop", "DiamondShop", "DiamondShopButton")]
    [InlineData("Settings", "ExitSettings", "SettingsMenu", "SettingsButton")]
    public void J3_PanelsOpenAndClose(string open, string close, string panel, string button)
    {
        Load(Scenes.MenuLevel);
        MainMenu menu = Find<MainMenu>();
        // Each open/close pair swaps a panel with its button and plays a different sound. Output
        // is cumulative, so Contains only shows the ad call happened at some point.
        Call(menu, open);
        Assert.True(Shown(panel));
        Assert.False(Shown(button));
        Assert.True(Played("ClickButton"));
        Assert.Contains("Appodeal.hide(4)", Output);
        Call(menu, close);
        Assert.False(Shown(panel));
        Assert.True(Shown(button));
        Assert.True(Played("Click"));
        Assert.Contains("Appodeal.show(16)", Output);
    }

    [Fact]
    public void J4_RateOpensStoreAndQuitEndsTheGame()
    {
        Load(Scenes.MenuLevel);
        Find<MainMenu>().RateGame();
        Assert.Contains("OpenURL market://details?id=", Output);
        Find<MainMenu>().QuitGame();
        Assert.True(Engine.QuitRequested);
        // The flag is cleared so Escape is shown to request quit on its own.
        Engine.QuitRequested = false;
        Engine.Press(KeyCode.Escape);
        Frames(1);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void J5_ShopScreenShowsCostsTiersAndCounts()
    {
        PlayerPrefs.SetInt("Diamond", 7);
        PlayerPrefs.SetInt("upCostGoldDia", 150);
        Load(Scenes.MenuLevel);
        // Only diamonds and the gold-diamond price are seeded. The other labels show default
        // prices: 1000 coins, 200 coins and 250 diamonds.
        Assert.Equal("Gold Mode\nUpgrade\n1000 Coins\n+2 Sec", TextOf("GoldModeText"));
        Assert.Equal("Double Jump\nUpgrade\n200 Coins\n+2 Sec", TextOf("DoubleJumpText"));
        Assert.Equal("All Coins X3!\n150 Diamonds", TextOf("GoldDiamondText"));
        // The stored price 150 picks the X3 tier and sprite index 4.
        Assert.Same(Find<ShopHandler>().DiamondUpgradeSprites[4], Get("GoldDiamondImage").GetComponent<Image>().sprite);
        Assert.EndsWith("250 Diamonds", TextOf("Player2Text"));
        Assert.True(Get("BuyPlayer2Button").activeSelf);
        // The same diamond count appears on both the menu and the shop label.
        Assert.Equal(" 7", TextOf("Diamonds"));
        Assert.Equal(" 7", TextOf("ShopDiamonds"));
    }

    [Theory]
    [InlineData("upgradePowerup1", 1000, "Cost1", "goldMode")]
    [InlineData("upgradePowerup2", 500, "Cost2", "doublePoints")]
    [InlineData("upgradePowerup3", 300, "Cost3", "safeMode")]
    [InlineData("upgradePowerup4", 200, "Cost4", "doubleJump")]
    public void J6_PowerupUpgradePaysAddsTimeAndDoublesCost(string upgrade, int cost, string costKey, string timeKey)
    {
        // 1500 coins covers the dearest starting price, 1000. Each upgrade deducts its cost and
        // stores double the cost under its key. It raises the duration to 6, two above the default
        // 4 shown for goldMode, and plays Upgrade. Gold example: 1500-1000 leaves 500, and Cost1
        // becomes 2000.
        PlayerPrefs.SetInt("Coins", 1500);
        Load(Scenes.MenuLevel);
        Call(Find<ShopHandler>(), upgrade);
        Frames(1);
        Assert.Equal(1500 - cost, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2 * cost, PlayerPrefs.GetInt(costKey));
        Assert.Equal(6f, PlayerPrefs.GetFloat(timeKey));
        Assert.True(Played("Upgrade"));
    }

    [Fact]
    public void J7_ExchangeTurnsThousandCoinsIntoADiamond()
    {
        // One exchange takes 1000 of the 2500 coins, leaving 1500 and giving 1 diamond.
        PlayerPrefs.SetInt("Coins", 2500);
        Load(Scenes.MenuLevel);
        Find<ShopHandler>().ExchangeDiamonds();
        Frames(1);
        Assert.Equal(" 1500", TextOf("Coins"));
        Assert.Equal(" 1", TextOf("Diamonds"));
        Assert.True(Played("MarketBuy"));
    }

    [Fact]
    public void J8_DiamondUpgradesRaiseCoinsPerPickupAndScorePerSecond()
    {
        // Three gold tiers cost 50+150+250=450, lift scoreToGive from 1 to 4 and raise the price
        // to 350. One score tier costs 50, doubles ScorePerSec from 5 to 10 and raises its price
        // to 150. Together they spend all 500 diamonds.
        PlayerPrefs.SetInt("Diamond", 500);
        Load(Scenes.MenuLevel);
        ShopHandler shop = Find<ShopHandler>();
        for (int i = 0; i < 3; i++) shop.UpgradeGoldDiamond();
        shop.UpgradeScoreDiamond();
        Frames(1);
        Assert.Equal(4, PlayerPrefs.GetInt("scoreToGive"));
        Assert.Equal(350, PlayerPrefs.GetInt("upCostGoldDia"));
        Assert.Equal(10f, PlayerPrefs.GetFloat("ScorePerSec"));
        Assert.Equal(150, PlayerPrefs.GetInt("upCostScoreDia"));
        Assert.Equal(0, PlayerPrefs.GetInt("Diamond"));
    }

    [Fact]
    public void J9_CharacterTwoIsBoughtAndSelected()
    {
        PlayerPrefs.SetInt("Diamond", 300);
        Load(Scenes.MenuLevel);
        ShopHandler shop = Find<ShopHandler>();
        shop.BuyPlayer2();
        Frames(1);
        // The 250-diamond price leaves 50 of 300.
        Assert.Equal(50, PlayerPrefs.GetInt("Diamond"));
        Assert.True(Get("SelectPlayer2Button").activeSelf);
        // Selecting one character clears the other's flag and shows the other's select button.
        shop.SelectPlayer2();
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("player2Selected"));
        Assert.Equal(0, PlayerPrefs.GetInt("player1Selected"));
        Assert.True(Get("SelectPlayer1Button").activeSelf);
        shop.SelectPlayer1();
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("player1Selected"));
        Assert.Equal(0, PlayerPrefs.GetInt("player2Selected"));
    }

    [Fact]
    public void J10_FinishedAdPaysDiamondsAndHidesTheAdButton()
    {
        Load(Scenes.MenuLevel);
        // The ad result is Finished, so the ad counts as watched. A fresh player starts with 0
        // diamonds, so the stored count is the reward itself, between 1 and 3.
        Find<ShopHandler>().diamondRewardedADS();
        Frames(1);
        int reward = PlayerPrefs.GetInt("Diamond");
        Assert.InRange(reward, 1, 3);
        Assert.Equal("EARNED " + reward + " DIAMONDS!", TextOf("FreeDiamondsText"));
        Assert.False(Shown("WatchAdsButton"));
        Assert.True(Shown("ComeBackText"));
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void J10_UnfinishedAdPaysNothing(ShowResult result)
    {
        // A Skipped or Failed ad leaves diamonds at 0 and keeps the watch button showing.
        Advertisement.result = result;
        Load(Scenes.MenuLevel);
        Find<ShopHandler>().diamondRewardedADS();
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("Diamond"));
        Assert.True(Shown("WatchAdsButton"));
        Assert.False(Shown("ComeBackText"));
    }

    [Fact]
    public void J11_ProgressIsKeptThroughTheGameScene()
    {
        PlayerPrefs.SetInt("Coins", 5000);
        Load(Scenes.MenuLevel);
        // 5000 coins becomes 4000 and Cost1 becomes 2000. After the trip to the game and back, the
        // new ShopHandler must read both back from PlayerPrefs.
        Find<ShopHandler>().upgradePowerup1();
        Find<MainMenu>().PlayGame();
        Frames(10);
        Find<PauseMenu>().QuitToMain();
        Frames(2);
        ShopHandler shop = Find<ShopHandler>();
        Assert.Equal(2000, shop.cost1);
        Assert.Equal(4000, shop.gameCoins);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void J11_NewPlayerAndZeroCostsGetTheDefaults(bool zeroCostsStored)
    {
        // Zero stored prices are treated like missing ones: both yield defaults of 1000, 500, 300,
        // 200, 50 and 50.
        if (zeroCostsStored)
            foreach (string key in new[] { "Cost1", "Cost2", "Cost3", "Cost4", "upCostGoldDia", "upCostScoreDia" }) PlayerPrefs.SetInt(key, 0);
        Load(Scenes.MenuLevel);
        ShopHandler shop = Find<ShopHandler>();
        Assert.Equal(new[] { 1000, 500, 300, 200, 50, 50 }, new[] { shop.cost1, shop.cost2, shop.cost3, shop.cost4, shop.costGoldDiaUpgrade, shop.costScoreDiaUpgrade });
        // A new player has no coins or diamonds, has character one selected and does not own
        // character two.
        Assert.Equal(new[] { 0, 0, 1, 0, 0 }, new[] { shop.gameCoins, shop.gameDiamonds, shop.player1Selected, shop.player2Selected, shop.player2Ok });
        Assert.Equal(4f, PlayerPrefs.GetFloat("goldMode"));
        Assert.Equal(1, PlayerPrefs.GetInt("scoreToGive"));
        Assert.Equal(5f, PlayerPrefs.GetFloat("ScorePerSec"));
    }

    [Fact]
    public void J12_KeyNineAddsCurrencyAndResetsUpgrades()
    {
        PlayerPrefs.SetInt("Coins", 5);
        PlayerPrefs.SetInt("Cost1", 4000);
        PlayerPrefs.SetInt("player2ok", 1);
        PlayerPrefs.SetFloat("ScorePerSec", 20);
        Load(Scenes.MenuLevel);
        // Alpha9 takes coins from 5 to 100005 and diamonds from 0 to 1000. It resets Cost1 from
        // 4000 to 1000, player2ok to 0 and ScorePerSec from 20 to 5.
        Engine.Press(KeyCode.Alpha9);
        Frames(1);
        Assert.Equal(100005, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Diamond"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Cost1"));
        Assert.Equal(0, PlayerPrefs.GetInt("player2ok"));
        Assert.Equal(5f, PlayerPrefs.GetFloat("ScorePerSec"));
    }

    [Fact]
    public void ShopSixthBuyOfEachPowerupHidesItsButton()
    {
        // Prices double after each buy, so six buys cost 63 times the starting price. That is
        // 63000+31500+18900+12600=126000, within 200000.
        PlayerPrefs.SetInt("Coins", 200000);
        Load(Scenes.MenuLevel);
        ShopHandler shop = Find<ShopHandler>();
        string[] upgrades = { "upgradePowerup1", "upgradePowerup2", "upgradePowerup3", "upgradePowerup4" };
        string[] names = { "GoldMode", "DoublePoints", "SafeMode", "DoubleJump" };
        for (int buy = 1; buy <= 6; buy++)
        {
            foreach (string upgrade in upgrades) Call(shop, upgrade);
            Frames(1);
            foreach (string name in names)
            {
                // Buttons stay shown through the fifth buy. After the sixth, each is hidden and
                // its label ends in "All Upgrades bought".
                Assert.Equal(buy < 6, Shown(name + "Button"));
                Assert.Equal(buy == 6, TextOf(name + "Text").EndsWith("\nAll Upgrades bought"));
            }
        }
    }

    [Fact]
    public void ShopPurchasesShortOfThePriceChangeNothing()
    {
        // 199 coins is below the cheapest coin price of 200 and the 1000 exchange. 49 diamonds is
        // below the 50 upgrades and the 250 character. Every purchase must change nothing and play
        // no sound.
        PlayerPrefs.SetInt("Coins", 199);
        PlayerPrefs.SetInt("Diamond", 49);
        Load(Scenes.MenuLevel);
        ShopHandler shop = Find<ShopHandler>();
        foreach (string buy in new[] { "upgradePowerup1", "upgradePowerup2", "upgradePowerup3", "upgradePowerup4", "ExchangeDiamonds", "UpgradeGoldDiamond", "UpgradeScoreDiamond", "BuyPlayer2" })
            Call(shop, buy);
        Frames(1);
        Assert.Equal(new[] { 199, 49, 1000, 500, 300, 200, 50, 50, 0 }, new[] { shop.gameCoins, shop.gameDiamonds, shop.cost1, shop.cost2, shop.cost3, shop.cost4, shop.costGoldDiaUpgrade, shop.costScoreDiaUpgrade, shop.player2Ok });
        Assert.False(Played("Upgrade") || Played("MarketBuy"));
    }

    [Theory]
    [InlineData(50, "All Coins X2!\n50 Diamonds", "Score X2!\n50 Diamonds", 3, 0)]
    [InlineData(150, "All Coins X3!\n150 Diamonds", "Score X3!\n150 Diamonds", 4, 1)]
    [InlineData(250, "All Coins X4!\n250 Diamonds", "Score X4!\n250 Diamonds", 5, 2)]
    [InlineData(350, "All Upgrades bought!", "All Upgrades bought!", -1, -1)]
    public void ShopDiamondUpgradeTiers(int cost, string goldLabel, string scoreLabel, int goldSprite, int scoreSprite)
    {
        // The tier comes from the stored price. 50, 150 and 250 give X2, X3 and X4, with gold
        // sprites 3 to 5 and score sprites 0 to 2. 350 means all bought: no sprite, and both
        // buttons inactive, since only prices under 300 keep them.
        PlayerPrefs.SetInt("upCostGoldDia", cost);
        PlayerPrefs.SetInt("upCostScoreDia", cost);
        Load(Scenes.MenuLevel);
        Sprite[] sprites = Find<ShopHandler>().DiamondUpgradeSprites;
        Assert.Equal(goldLabel, TextOf("GoldDiamondText"));
        Assert.Equal(scoreLabel, TextOf("ScoreDiamondText"));
        Assert.Equal(goldSprite < 0 ? null : sprites[goldSprite], Get("GoldDiamondImage").GetComponent<Image>().sprite);
        Assert.Equal(scoreSprite < 0 ? null : sprites[scoreSprite], Get("ScoreDiamondButton").GetComponent<Image>().sprite);
        Assert.Equal(cost < 300, Get("GoldDiamondButton").activeSelf);
        Assert.Equal(cost < 300, Get("ScoreDiamondButton").activeSelf);
    }

    [Theory]
    [InlineData(0, 0, "250 Diamonds", true, false, false)]
    [InlineData(1, 0, "Select to play!", false, false, true)]
    [InlineData(1, 1, "Selected", false, true, false)]
    public void ShopCharacterTwoButtonsFollowTheFlags(int owned, int selected, string label, bool buy, bool selectPlayer1, bool selectPlayer2)
    {
        // Not owned shows the price and the buy button. Owned but unselected offers to select
        // character two. Owned and selected shows "Selected" and offers character one.
        PlayerPrefs.SetInt("player2ok", owned);
        PlayerPrefs.SetInt("player2Selected", selected);
        Load(Scenes.MenuLevel);
        Assert.EndsWith(label, TextOf("Player2Text"));
        Assert.Equal(buy, Get("BuyPlayer2Button").activeSelf);
        Assert.Equal(selectPlayer1, Get("SelectPlayer1Button").activeSelf);
        Assert.Equal(selectPlayer2, Get("SelectPlayer2Button").activeSelf);
    }

    [Fact]
    public void J13_SignInShowsNameAndPictureAndAsksForScores()
    {
        // A friend's score under id "7" gives the post-login query a row for Bo.
        FB.Scores["7"] = ("Bo", 30);
        Load(Scenes.MenuLevel);
        // Time is slowed first, to show that login sets it back to 1.
        Time.timeScale = 0.5f;
        Find<FbHolder>().FbLogin();
        Assert.Contains("user_friends", FB.Permissions);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Hello " + FB.UserFirstName, TextOf("UserName"));
        Assert.True(Shown("ProfilePicture"));
        Assert.NotNull(Get("ProfilePicture").GetComponent<Image>().sprite);
        Assert.False(Shown("LoginButton"));
        Assert.True(Shown("LogoutButton"));
        Assert.True(Get("ScoreEntry").activeSelf);
        // The first cloned ScoreEntry under ScrollContent carries the friend's name.
        Assert.Equal("Bo", Get("ScrollContent").transform.Find("ScoreEntry(Clone)").Find("FrndName").GetComponent<Text>().text);
    }

    [Fact]
    public void J14_LeaderboardPostsTruncatedScoreAndReplacesRows()
    {
        FB.Scores["7"] = ("Bo", 300);
        // The stored 123.9 is posted as 123, with the fraction dropped.
        PlayerPrefs.SetFloat("HighScore", 123.9f);
        Load(Scenes.MenuLevel);
        Find<FbHolder>().FbLogin();
        Frames(1);
        MainMenu menu = Find<MainMenu>();
        menu.Leaderboard();
        Frames(1);
        Assert.True(Shown("LeaderboardMenu"));
        Assert.False(Shown("LeaderboardButton"));
        Assert.Equal(123, FB.Scores[FB.UserId].score);
        Transform list = Get("ScrollContent").transform;
        // Login already filled the list and the leaderboard queries again, yet two rows remain.
        // The friend's 300 comes before the user's 123.
        Assert.Equal(2, list.childCount);
        Transform[] rows = list.Cast<Transform>().ToArray();
        Assert.Equal(new[] { "Bo", "300", FB.UserFirstName, "123" }, rows.SelectMany(r => new[] { RowText(r, "FrndName"), RowText(r, "FrndScore") }));
        Assert.All(rows, r => Assert.NotNull(r.Find("FriendAvatar").GetComponent<Image>().sprite));
        // Leaderboard cells are 380 by 300.
        Assert.Equal(new Vector2(380, 300), list.GetComponent<GridLayoutGroup>().cellSize);
        menu.ExitLeaderboard();
        Assert.False(Shown("LeaderboardMenu"));
        Assert.True(Shown("LeaderboardButton"));
    }

    /// <summary>
    /// Reads the Text of a named child inside one leaderboard row.
    /// </summary>
    static string RowText(Transform row, string name) => row.Find(name).GetComponent<Text>().text;

    [Fact]
    public void J14_SignedOutScoresAreNeitherSentNorAskedFor()
    {
        FB.Scores["7"] = ("Bo", 300);
        PlayerPrefs.SetFloat("HighScore", 50);
        Load(Scenes.MenuLevel);
        FbHolder fb = Find<FbHolder>();
        // While signed out, posting and querying do nothing: nothing about a submit is printed, no
        // score is stored for the user and no rows appear.
        fb.setScore();
        fb.QueryScores();
        Frames(1);
        Assert.DoesNotContain("Score submit result", Output);
        Assert.False(FB.Scores.ContainsKey(FB.UserId));
        Assert.Equal(0, Get("ScrollContent").transform.childCount);
    }

    [Fact]
    public void J15_SignOutRestoresTheSignedOutScreen()
    {
        Load(Scenes.MenuLevel);
        FbHolder fb = Find<FbHolder>();
        // Signing in then out must leave the signed-out screen as start-up shows it.
        fb.FbLogin();
        fb.LogOut();
        Frames(1);
        Assert.False(FB.IsLoggedIn);
        Assert.True(Shown("LoginButton"));
        foreach (string hidden in new[] { "LogoutButton", "ScoreEntry", "ScrollContent", "ProfilePicture" })
            Assert.False(Get(hidden).activeSelf);
    }
}
