/*
 * Drives the running-game scene and checks scoring, death, respawn, pause, background scrolling,
 * platform pooling and coin patterns. It reads scene objects, labels, PlayerPrefs and the ad calls
 * printed to Output. Each test loads the game level on a fresh run and steps a set number of
 * frames. It then calls the scene's public methods directly and compares what changed. Frame
 * counts add up: Load steps one frame itself, so each total is that frame plus those stepped here.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
    /// <summary>
    /// Unity names instantiated copies "&lt;prefab&gt;(Clone)". Only active copies are returned, so
    /// spare pooled copies sitting inactive are not counted.
    /// </summary>
    static GameObject[] ActiveCopies(string prefab) =>
        Engine.Objects.Where(o => o.name == prefab + "(Clone)" && o.activeSelf).ToArray();

    [Fact]
    public void J16_GameStartInitialisesAdsAndTakesTestKeys()
    {
        // Nonzero stored currency, so pressing 0 below has something visible to zero.
        PlayerPrefs.SetInt("Coins", 40);
        PlayerPrefs.SetInt("Diamond", 4);
        Load(Scenes.GameLevel);
        Frames(10);
        // Output holds everything printed since the test began, so these lines show ad calls made
        // during start-up.
        Assert.Contains("Appodeal.initialize(1)", Output);
        Assert.Contains("Appodeal.hide(4)", Output);
        ScoreManager score = Find<ScoreManager>();
        Engine.Press(KeyCode.Alpha0);
        Frames(1);
        Assert.Equal(0, score.totalCoinCount);
        Assert.Equal(0, score.totalDiamondCount);
        // Frames pass after the key press, so only a small upper bound is checked rather than
        // exactly zero.
        Assert.True(score.hiScoreCount < 0.2f);
        // In the game scene, Escape requests quit just as it does in the menu.
        Engine.Press(KeyCode.Escape);
        Frames(1);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void J17_ScoreGrowsPerSecondAndIsShownAndSaved()
    {
        // Load's frame, the 98 below and the later single frame make 100 frames at ScorePerSec 10,
        // which yields the score of 20 asserted below.
        PlayerPrefs.SetFloat("ScorePerSec", 10);
        PlayerPrefs.SetInt("Coins", 3);
        PlayerPrefs.SetFloat("HighScore", 5);
        Load(Scenes.GameLevel);
        Frames(98);
        ScoreManager score = Find<ScoreManager>();
        // Coins go from the stored 3 plus 2 to 5. Diamonds go from a fresh 0 to 1.
        score.AddScore(2);
        score.AddDiamond(1);
        Frames(1);
        // The high-score label follows the current score once it passes the stored 5. Coin and
        // diamond labels carry a leading space.
        Assert.Equal("20", TextOf("Score"));
        Assert.Equal("HIGH SCORE: 20", TextOf("HighScore"));
        Assert.Equal(" 5", TextOf("CoinCount"));
        Assert.Equal(" 1", TextOf("DiamondCount"));
        // HighScore is saved as the new best, compared to one decimal place. StoreHighScore keeps
        // the 5 stored before the run.
        Assert.Equal(20f, PlayerPrefs.GetFloat("HighScore"), 1);
        Assert.Equal(5f, PlayerPrefs.GetFloat("StoreHighScore"));
        Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Diamond"));
    }

    [Fact]
    public void J18_DeathStopsTheRunAndShowsTheDeathScreen()
    {
        Load(Scenes.GameLevel);
        // The indicators are switched on first, so the death can be seen hiding them.
        foreach (string indicator in new[] { "GoldMode", "SafeMode", "DoublePoints", "DoubleJump" }) Get(indicator + "Indicator").SetActive(true);
        Frames(10);
        Find<GameManager>().RestartGame();
        Assert.False(Find<ScoreManager>().scoreIncreasing);
        Assert.True(Shown("DeathMenu"));
        // A fresh player has no stored high score, so any run beats it and the text shows.
        Assert.True(Shown("NewHighScoreText"));
        foreach (string hidden in new[] { "Player", "PauseButton", "GoldModeIndicator", "SafeModeIndicator", "DoublePointsIndicator", "DoubleJumpIndicator" })
            Assert.False(Shown(hidden));
    }

    [Fact]
    public void J18_NoNewHighScoreTextWhenTheStoredScoreStands()
    {
        // Both values are stored at 100, above what 10 frames can score, so the new-high-score
        // text must stay hidden.
        PlayerPrefs.SetFloat("HighScore", 100);
        PlayerPrefs.SetFloat("StoreHighScore", 100);
        Load(Scenes.GameLevel);
        Frames(10);
        Find<GameManager>().RestartGame();
        Assert.True(Shown("DeathMenu"));
        Assert.False(Shown("NewHighScoreText"));
    }

    [Fact]
    public void J19_RespawnPutsEverythingBackAndCountsDown()
    {
        Load(Scenes.GameLevel);
        // A platform is activated and the player, generator and background are moved off their
        // start values, so Reset has something to put back.
        GameObject platform = Get("PlatformPooler").GetComponent<ObjectPooler>().GetPooledObject();
        platform.SetActive(true);
        Get("Player").transform.position = new Vector3(30, 2, 0);
        Get("PlatformGenerator").transform.position = new Vector3(50, 0, 0);
        Get("Background").GetComponent<Scroll>().speed = 0.7f;
        Frames(10);
        GameManager manager = Find<GameManager>();
        manager.RestartGame();
        manager.Reset();
        Assert.False(platform.activeSelf);
        // The respawn positions are (-6,0,0) for the player and (10,0,0) for the generator.
        Assert.Equal(new Vector3(-6, 0, 0), Get("Player").transform.position);
        Assert.Equal(new Vector3(10, 0, 0), Get("PlatformGenerator").transform.position);
        Assert.Equal(0f, Find<ScoreManager>().scoreCount);
        Assert.True(Find<ScoreManager>().scoreIncreasing);
        Assert.True(Shown("Player") && Shown("PauseButton") && Shown("TimerText"));
        Assert.Equal("3", TextOf("TimerText"));
        // Time stays frozen while the countdown shows 3.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0.1f, Get("Background").GetComponent<Scroll>().speed);
        Assert.False(Shown("DeathMenu"));
        // The reward text is hidden while the ad button and free-coins text are active again.
        Assert.False(Get("CoinRewardText").activeSelf);
        Assert.True(Get("VideoAdsButton").activeSelf && Get("FreeCoinsText").activeSelf);
        // After 210 more frames the countdown has ended, time runs again and the pause button
        // image is enabled.
        Frames(210);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("TimerText"));
        Assert.True(Get("PauseButton").GetComponent<Image>().enabled);
    }

    [Fact]
    public void J19_InterstitialOnEveryThirdDeathOnly()
    {
        Load(Scenes.GameLevel);
        GameManager manager = Find<GameManager>();
        for (int death = 1; death <= 6; death++)
        {
            manager.RestartGame();
            manager.Reset();
            // Integer division gives death/3 as 0 after deaths 1 and 2, 1 after deaths 3 to 5, and
            // 2 after death 6. The running count of "Appodeal.show(1)" must therefore rise only at
            // deaths 3 and 6.
            Assert.Equal(death / 3, Regex.Matches(Output, @"Appodeal\.show\(1\)").Count);
        }
    }

    [Fact]
    public void J19_RestartFromPauseEndsWithTimeRunning()
    {
        Load(Scenes.GameLevel);
        PauseMenu pause = Find<PauseMenu>();
        pause.PauseGame();
        // Restarting from pause hides the panel but leaves time at 0 until the countdown ends
        // within 210 frames, with scroll speed back at 0.1.
        pause.RestartGame();
        Assert.False(Shown("PausePanel"));
        Assert.Equal(0f, Time.timeScale);
        Frames(210);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0.1f, Get("Background").GetComponent<Scroll>().speed);
    }

    [Fact]
    public void J20_PauseFreezesAndResumeCountsDown()
    {
        Load(Scenes.GameLevel);
        PauseMenu pause = Find<PauseMenu>();
        pause.PauseGame();
        // The score taken at pause must not move over 10 paused frames.
        float score = Find<ScoreManager>().scoreCount;
        Frames(10);
        Assert.Equal(score, Find<ScoreManager>().scoreCount);
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("PauseButton"));
        pause.ResumeGame();
        Assert.False(Shown("PausePanel"));
        // Each step is read 25 frames into its 50-frame slot, at 25, 75, 125 and 175 frames after
        // resume, with time still at 0 each time.
        string[] steps = { "3", "2", "1", "GO" };
        foreach (string step in steps)
        {
            Frames(25);
            Assert.Equal(step, TextOf("TimerText"));
            Assert.Equal(0f, Time.timeScale);
            Frames(25);
        }
        // At 205 frames after resume the countdown is over and time runs.
        Frames(5);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("TimerText"));
        // QuitToMain loads the menu scene, and two frames later its MainMenu exists.
        pause.QuitToMain();
        Frames(2);
        Assert.NotNull(Find<MainMenu>());
    }

    [Fact]
    public void J21_BackgroundOffsetIsTimeTimesSpeedModuloOne()
    {
        Load(Scenes.GameLevel);
        // The expected 0.5 is the fractional part of elapsed time times 0.6, over Load's frame
        // plus these 124, compared to two decimals.
        Get("Background").GetComponent<Scroll>().speed = 0.6f;
        Frames(124);
        Assert.Equal(0.5f, Get("Background").GetComponent<Renderer>().material.mainTextureOffset.x, 2);
    }

    [Fact]
    public void J22_PlatformIsDeactivatedLeftOfTheDestructionPoint()
    {
        Load(Scenes.GameLevel);
        GameObject platform = Get("PlatformPooler").GetComponent<ObjectPooler>().GetPooledObject();
        platform.transform.position = new Vector3(-19, 0, 0);
        platform.SetActive(true);
        // At x -19 the platform stays active. At -21 it is switched off within one frame, so the
        // destruction point lies between the two.
        Frames(2);
        Assert.True(platform.activeSelf);
        platform.transform.position = new Vector3(-21, 0, 0);
        Frames(1);
        Assert.False(platform.activeSelf);
    }

    [Fact]
    public void J23_PoolHandsOutInactiveCopiesAndGrows()
    {
        Load(Scenes.GameLevel);
        ObjectPooler pool = Get("PlatformPooler").GetComponent<ObjectPooler>();
        // The pool starts with five inactive Platform copies.
        Assert.Equal(5, Engine.Objects.Count(o => o.name == "Platform(Clone)" && !o.activeSelf));
        GameObject first = pool.GetPooledObject();
        // GetPooledObject does not activate what it returns, so two calls in a row hand out the
        // same copy.
        Assert.Same(first, pool.GetPooledObject());
        // Activating five copies uses up every starting one.
        for (int i = 0; i < 5; i++) pool.GetPooledObject().SetActive(true);
        // With none inactive, the pool makes a sixth copy, inactive and carrying
        // PlatformDestroyer.
        GameObject grown = pool.GetPooledObject();
        Assert.False(grown.activeSelf);
        Assert.NotNull(grown.GetComponent<PlatformDestroyer>());
        Assert.Equal(6, Engine.Objects.Count(o => o.name == "Platform(Clone)"));
    }

    [Theory]
    [InlineData("SpawnCoinsPlatformLess1", 2)]
    [InlineData("SpawnCoinsPlatformLess2", 3)]
    [InlineData("SpawnCoinsPlatformNormal1", 4)]
    [InlineData("SpawnCoinsPlatformBig1", 7)]
    [InlineData("SpawnCoinsPlatformBigBig1", 10)]
    [InlineData("SpawnCoinsPlatformBigBig2", 20)]
    [InlineData("SpawnCoinsPlatformBig2", 28)]
    [InlineData("SpawnCoinsPlatformBigBig3", 30)]
    [InlineData("SpawnCoinsPlatformNormal2", 32)]
    public void J24_CoinPatternPlacesItsCountOnDistinctSpots(string pattern, int count)
    {
        Load(Scenes.GameLevel);
        CoinGenerator coins = Find<CoinGenerator>();
        // Each pattern method is invoked by name with base (4,1,3). The count is how many coins
        // that pattern places.
        typeof(CoinGenerator).GetMethod(pattern).Invoke(coins, new object[] { new Vector3(4, 1, 3) });
        GameObject[] placed = ActiveCopies("Coin");
        Assert.Equal(count, placed.Length);
        // Distinct (x,y) pairs equal the count, so no two coins share a spot, and each coin keeps
        // the base z of 3.
        Assert.Equal(count, placed.Select(c => (c.transform.position.x, c.transform.position.y)).Distinct().Count());
        Assert.All(placed, c => Assert.Equal(3f, c.transform.position.z));
    }

    [Fact]
    public void J24_Big2IsAPyramidOfShrinkingRows()
    {
        Load(Scenes.GameLevel);
        Find<CoinGenerator>().SpawnCoinsPlatformBig2(new Vector3(0, 0, 0));
        // Coins are grouped by height and sorted bottom to top.
        var rows = ActiveCopies("Coin").GroupBy(c => c.transform.position.y).OrderBy(r => r.Key).ToArray();
        // There are seven rows, from y 0 up to 3 in steps of 0.5, holding 7 down to 1 coins: 28 in
        // all, matching Big2's count above.
        Assert.Equal(new[] { 0f, 0.5f, 1f, 1.5f, 2f, 2.5f, 3f }, rows.Select(r => r.Key));
        Assert.Equal(new[] { 7, 6, 5, 4, 3, 2, 1 }, rows.Select(r => r.Count()));
        // Each row's mean x is -0.5, so every row is centred on the same vertical line.
        Assert.All(rows, r => Assert.Equal(-0.5f, r.Average(c => c.transform.position.x), 3));
    }
}
