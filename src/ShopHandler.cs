/*
 * Runs a shop screen where coins buy four timed powerup upgrades and diamonds buy two multiplier
 * upgrades and a second character. Coins can also be swapped for diamonds, and a rewarded ad
 * grants a few diamonds. Start finds the two sound sources, hides the character buttons and calls
 * LoadGame, which fills every field from PlayerPrefs or a starting value. The public button
 * handlers only check a balance and change fields. Update then rebuilds every label and button
 * from those fields each frame and calls SaveGame, so data runs from handler to fields to screen
 * to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using Facebook;
using Facebook.Unity;


public class ShopHandler : MonoBehaviour
{
    public GameObject  powerup1Text, powerup2Text, powerup3Text, powerup4Text;

    /// <summary>
    /// Coin prices of the four powerup upgrades. Each purchase doubles one, and Update compares it
    /// against a fixed limit to decide whether that upgrade is still on sale.
    /// </summary>
    public int cost1, cost2, cost3, cost4, player2Cost;


    public Text coinText, diamondText, coinText2, diamondText2, freeDiaText, comeBackTxt;
    public int gameCoins;
    public int gameDiamonds;
    public int diamondsReward;
    /// <summary>
    /// Powerup durations in seconds. They start at 4 and grow by 2 per upgrade, and SaveGame writes
    /// them under the goldMode, safeMode, doublePoints and doubleJump keys.
    /// </summary>
    float goldModeTime, safeModeTime, doublePointsTime, doubleJumpTime;
    /// <summary>
    /// Starts at 5 and grows by 5 with each score diamond upgrade.
    /// </summary>
    float scorePerSec;

    public GameObject btnPowerup1, btnPowerup2, btnPowerup3, btnPowerup4, watchAdsBtn;

    public Text upgradeGoldDiamondText, upgradeScoreDiamondText;
    public GameObject btnDiamondGold, btnDiamondScore;
    public GameObject imageDiamondGold;

    /// <summary>
    /// Diamond prices of the two multiplier upgrades. They start at 50 and rise by 100 per
    /// purchase, so the price itself encodes the tier: 50, 150, 250, then 350 once sold out.
    /// </summary>
    public int costGoldDiaUpgrade, costScoreDiaUpgrade;

    public GameObject btnBuyPlayer2, btnSelectPlayer1, btnSelectPlayer2;

    /// <summary>
    /// Becomes false after a fully watched ad. Start sets it back to true, so the one-ad limit
    /// lasts only until Start runs again.
    /// </summary>
    bool watchAdsEnable;
    /// <summary>
    /// Coin multiplier. It starts at 1, and each coin diamond upgrade adds 1, giving the X2 to X4
    /// of the labels.
    /// </summary>
    int scoreToGive;
    public Text player2BuyText;
    /// <summary>
    /// These hold 0 or 1 as ints so that PlayerPrefs.SetInt can store them.
    /// </summary>
    public int player1Selected, player2Selected, player2Ok;

    /// <summary>
    /// Indexes 0 to 2 are used for the score upgrade tiers and 3 to 5 for the coin upgrade tiers,
    /// so the array needs at least six sprites.
    /// </summary>
    public Sprite[] DiamondUpgradeSprites;

    AudioSource marketBuySound, upgradeSound;

    // Use this for initialization
    void Start()
    {
        // Both lookups go by object name. If no MarketBuy or Upgrade object exists in the scene,
        // Find returns null and the GetComponent call throws.
        marketBuySound = GameObject.Find("MarketBuy").GetComponent<AudioSource>();
        upgradeSound = GameObject.Find("Upgrade").GetComponent<AudioSource>();

        watchAdsEnable = true;
        comeBackTxt.gameObject.SetActive(false);
        watchAdsBtn.SetActive(true);

        // All three character buttons start hidden. On the first frame, Update shows the right
        // ones from the loaded player2Ok and player2Selected values.
        btnSelectPlayer1.SetActive(false);
        btnSelectPlayer2.SetActive(false);
        btnBuyPlayer2.SetActive(false);

        // LoadGame runs after the UI reset. Update's first pass then draws the stored state rather
        // than the defaults.
        LoadGame();
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, so the ad button stays hidden and the come-back text stays shown
        // for as long as the flag is false.
        if (watchAdsEnable == false)
        {
            watchAdsBtn.SetActive(false);
            comeBackTxt.gameObject.SetActive(true);
        }

        // Pressing 9 adds 100000 coins and 1000 diamonds. It also puts every price, duration,
        // multiplier and character flag back to its starting value, and the SaveGame call at the
        // end of this frame stores the result.
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            gameCoins = gameCoins + 100000;
            gameDiamonds = gameDiamonds + 1000;
            cost1 = 1000;
            cost2 = 500;
            cost3 = 300;
            cost4 = 200;

            goldModeTime = 4;
            doublePointsTime = 4;
            safeModeTime = 4;
            doubleJumpTime = 4;
            scoreToGive = 1;
            scorePerSec = 5;
            costGoldDiaUpgrade = 50;
            costScoreDiaUpgrade = 50;
            player2Ok = 0;
            player1Selected = 1;
            player2Selected = 0;
        }
        
        // Doubling from 1000 gives 2000, 4000, 8000, 16000, 32000 and then 64000. So six purchases
        // are offered, and after the sixth the price of 64000 switches the label to sold out and
        // hides the button.
        if (cost1 < 33000)
        {
            powerup1Text.GetComponent<Text>().text = "Gold Mode\nUpgrade\n" + cost1 + " Coins\n+2 Sec";
            btnPowerup1.SetActive(true);
        }
        else if (cost1 > 32000)
        {
            powerup1Text.GetComponent<Text>().text = "Gold Mode\nAll Upgrades bought";
            btnPowerup1.SetActive(false);
        }

        // From 500 the price doubles up to 16000, which is the last one below 17000. The next
        // price, 32000, marks the upgrade as sold out.
        if (cost2 < 17000)
        {
            powerup2Text.GetComponent<Text>().text = "X2 Score\nUpgrade\n" + cost2 + " Coins\n+2 Sec";
            btnPowerup2.SetActive(true);
        }
        else if (cost2 > 16000)
        {
            powerup2Text.GetComponent<Text>().text = "X2 Score\nAll Upgrades bought";
            btnPowerup2.SetActive(false);
        }

        // From 300 the price doubles up to 9600, and 19200 marks the upgrade as sold out.
        if (cost3 < 9700)
        {
            powerup3Text.GetComponent<Text>().text = "Safe Mode\nUpgrade\n" + cost3 + " Coins\n+2 Sec";
            btnPowerup3.SetActive(true);
        }
        else if (cost3 > 9600)
        {
            powerup3Text.GetComponent<Text>().text = "Safe Mode\nAll Upgrades bought";
            btnPowerup3.SetActive(false);
        }

        // From 200 the price doubles up to 6400, and 12800 marks the upgrade as sold out.
        if (cost4 < 6500)
        {
            powerup4Text.GetComponent<Text>().text = "Double Jump\nUpgrade\n" + cost4 + " Coins\n+2 Sec";
            btnPowerup4.SetActive(true);
        }
        else if (cost4 > 6400)
        {
            powerup4Text.GetComponent<Text>().text = "Double Jump\nAll Upgrades bought";
            btnPowerup4.SetActive(false);
        }

        // The current price picks the tier. 50 offers X2, 150 offers X3, 250 offers X4 and 350
        // hides the button. The label shows the next multiplier on sale, not the one already
        // owned.
        if (costGoldDiaUpgrade < 51)
        {
            upgradeGoldDiamondText.GetComponent<Text>().text = "All Coins X2!\n" + costGoldDiaUpgrade + " Diamonds";
            imageDiamondGold.GetComponent<Image>().sprite = DiamondUpgradeSprites[3];
            btnDiamondGold.SetActive(true);
        }
        else if (costGoldDiaUpgrade > 51 && costGoldDiaUpgrade < 151)
        {
            upgradeGoldDiamondText.GetComponent<Text>().text = "All Coins X3!\n" + costGoldDiaUpgrade + " Diamonds";
            imageDiamondGold.GetComponent<Image>().sprite = DiamondUpgradeSprites[4];
        }
        else if (costGoldDiaUpgrade > 151 && costGoldDiaUpgrade < 251)
        {
            upgradeGoldDiamondText.GetComponent<Text>().text = "All Coins X4!\n" + costGoldDiaUpgrade + " Diamonds";
            imageDiamondGold.GetComponent<Image>().sprite = DiamondUpgradeSprites[5];
        }
        else if (costGoldDiaUpgrade > 251)
        {
            upgradeGoldDiamondText.GetComponent<Text>().text = "All Upgrades bought!";
            btnDiamondGold.SetActive(false);
        }

        // This uses the same price tiers as the coin upgrade, but it swaps the sprite on the
        // button itself rather than on a separate image.
        if (costScoreDiaUpgrade < 51)
        {
            upgradeScoreDiamondText.GetComponent<Text>().text = "Score X2!\n" + costScoreDiaUpgrade + " Diamonds";
            btnDiamondScore.GetComponent<Image>().sprite = DiamondUpgradeSprites[0];
            btnDiamondScore.SetActive(true);
        }
        else if(costScoreDiaUpgrade > 51 && costScoreDiaUpgrade < 151)
        {
            upgradeScoreDiamondText.GetComponent<Text>().text = "Score X3!\n" + costScoreDiaUpgrade + " Diamonds";
            btnDiamondScore.GetComponent<Image>().sprite = DiamondUpgradeSprites[1];
        }
        else if(costScoreDiaUpgrade > 151 && costScoreDiaUpgrade < 251)
        {
            upgradeScoreDiamondText.GetComponent<Text>().text = "Score X4!\n" + costScoreDiaUpgrade + " Diamonds";
            btnDiamondScore.GetComponent<Image>().sprite = DiamondUpgradeSprites[2];
        }
        else if (costScoreDiaUpgrade > 251)
        {
            upgradeScoreDiamondText.GetComponent<Text>().text = "All Upgrades bought!";
            btnDiamondScore.SetActive(false);
        }

        // When player 2 is owned, the button offered is the one for the character not currently
        // selected. When it is not owned, only the buy button shows.
        if (player2Ok == 1 && player2Selected == 1)
        {
            btnSelectPlayer1.SetActive(true);
            btnSelectPlayer2.SetActive(false);
            btnBuyPlayer2.SetActive(false);
            player2BuyText.text = "Aboriginal\nNO SPIKES RUN\nSelected";
        }
        else if(player2Ok == 1 && player2Selected == 0)
        {
            btnSelectPlayer1.SetActive(false);
            btnSelectPlayer2.SetActive(true);
            btnBuyPlayer2.SetActive(false);
            player2BuyText.text = "Aboriginal\nNO SPIKES RUN\nSelect to play!";
        }
        else if(player2Ok == 0)
        {
            btnSelectPlayer2.SetActive(false);
            btnBuyPlayer2.SetActive(true);
            btnSelectPlayer1.SetActive(false);
            player2BuyText.text = "Aboriginal\nNO SPIKES RUN\n250 Diamonds";
        }


        // Both pairs of labels show the same totals, each with a leading space.
        coinText.text = " " + gameCoins;
        diamondText.text = " " + gameDiamonds;
        coinText2.text = " " + gameCoins;
        diamondText2.text = " " + gameDiamonds;
        // Saving every frame means any change made by a button handler reaches PlayerPrefs within
        // one frame.
        SaveGame();
    }

    /// <summary>
    /// Each of the four upgrade methods checks the coin balance against the current price, then
    /// charges it, adds 2 seconds and doubles the price. With too few coins they do nothing and
    /// play no sound.
    /// </summary>
    public void upgradePowerup1()
    {
        if (gameCoins >= cost1)
        {
            gameCoins = gameCoins - cost1;
            goldModeTime = goldModeTime + 2;
            cost1 = cost1 * 2;
            upgradeSound.Play();
        }
    }

    public void upgradePowerup2()
    {
        if (gameCoins >= cost2)
        {
            gameCoins = gameCoins - cost2;
            doublePointsTime = doublePointsTime + 2;
            cost2 = cost2 * 2;
            upgradeSound.Play();
        }
    }

    public void upgradePowerup3()
    {
        if (gameCoins >= cost3)
        {
            gameCoins = gameCoins - cost3;
            safeModeTime = safeModeTime + 2;
            cost3 = cost3 * 2;
            upgradeSound.Play();
        }
    }

    public void upgradePowerup4()
    {
        if (gameCoins >= cost4)
        {
            gameCoins = gameCoins - cost4;
            doubleJumpTime = doubleJumpTime + 2;
            cost4 = cost4 * 2;
            upgradeSound.Play();
        }
    }

    /// <summary>
    /// This shows the rewarded Unity Ads placement only if it is ready. Otherwise the press does
    /// nothing.
    /// </summary>
    public void diamondRewardedADS()
    {
    if (Advertisement.IsReady("rewardedVideo"))
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
    }
    }

    /// <summary>
    /// Only a fully watched ad pays out. A skipped or failed ad is just logged, and the button
    /// stays available.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
     switch (result)
        {
       case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // The integer overload of Random.Range excludes its upper bound, so the reward is
                // 1, 2 or 3 diamonds.
                diamondsReward = Random.Range(1, 4);
                gameDiamonds = gameDiamonds + diamondsReward;
                freeDiaText.text = "EARNED " + diamondsReward + " DIAMONDS!";
                // The button is hidden here at once, and Update keeps it hidden on later frames
                // through watchAdsEnable.
                watchAdsBtn.SetActive(false);
                watchAdsEnable = false;
                break;
          case ShowResult.Skipped:
            Debug.Log("The ad was skipped before reaching the end.");

                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
      }
    }

    /// <summary>
    /// The exchange rate is fixed at 1000 coins for one diamond. With fewer than 1000 coins,
    /// nothing changes.
    /// </summary>
    public void ExchangeDiamonds()
    {
        if (gameCoins >= 1000)
        {
            gameCoins = gameCoins - 1000;
            gameDiamonds++;
            marketBuySound.Play();
        }
    }

    /// <summary>
    /// Example: with 160 diamonds at a price of 150, the player pays 150 and keeps 10. scoreToGive
    /// goes from 2 to 3, and the price becomes 250.
    /// </summary>
    public void UpgradeGoldDiamond()
    {
        if(gameDiamonds >= costGoldDiaUpgrade)
        {
            gameDiamonds = gameDiamonds - costGoldDiaUpgrade;
            scoreToGive++;
            costGoldDiaUpgrade = costGoldDiaUpgrade + 100;
            upgradeSound.Play();
        }
    }

    public void UpgradeScoreDiamond()
    {
        if(gameDiamonds >= costScoreDiaUpgrade)
        {
            gameDiamonds = gameDiamonds - costScoreDiaUpgrade;
            // Each buy adds the base 5, so 5 becomes 10, 15, 20: the X2 to X4 of the labels.
            scorePerSec = scorePerSec + 5;
            costScoreDiaUpgrade = costScoreDiaUpgrade + 100;
            upgradeSound.Play();
        }
    }

    /// <summary>
    /// The character costs a flat 250 diamonds. Setting player2Ok makes Update show the select
    /// button from the next frame on, and it does not change which character is selected.
    /// </summary>
    public void BuyPlayer2()
    {
        if(gameDiamonds >= 250)
        {
            gameDiamonds = gameDiamonds - 250;
            btnBuyPlayer2.SetActive(false);
            btnSelectPlayer2.SetActive(true);
            player2Ok = 1;
            marketBuySound.Play();
        }
    }

    /// <summary>
    /// The two select methods always set opposite flags. That way exactly one character is marked
    /// as selected after either call.
    /// </summary>
    public void SelectPlayer1()
    {
        player1Selected = 1;
        player2Selected = 0;
        btnSelectPlayer1.SetActive(false);
        btnSelectPlayer2.SetActive(true);
    }

    public void SelectPlayer2()
    {
        player1Selected = 0;
        player2Selected = 1;
        btnSelectPlayer1.SetActive(true);
        btnSelectPlayer2.SetActive(false);
    }

  
    /// <summary>
    /// Every field that LoadGame reads is written here under the same key. A renamed key would make
    /// LoadGame fall back to the starting value for that field.
    /// </summary>
    public void SaveGame()
    {
        PlayerPrefs.SetInt("Coins", gameCoins);
        PlayerPrefs.SetInt("Diamond", gameDiamonds);
        PlayerPrefs.SetInt("Cost1", cost1);
        PlayerPrefs.SetInt("Cost2", cost2);
        PlayerPrefs.SetInt("Cost3", cost3);
        PlayerPrefs.SetInt("Cost4", cost4);
        PlayerPrefs.SetInt("upCostGoldDia", costGoldDiaUpgrade);
        PlayerPrefs.SetInt("upCostScoreDia", costScoreDiaUpgrade);
        PlayerPrefs.SetFloat("goldMode", goldModeTime);
        PlayerPrefs.SetFloat("doublePoints", doublePointsTime);
        PlayerPrefs.SetFloat("safeMode", safeModeTime);
        PlayerPrefs.SetFloat("doubleJump", doubleJumpTime);
        PlayerPrefs.SetInt("scoreToGive", scoreToGive);
        PlayerPrefs.SetFloat("ScorePerSec", scorePerSec);
        PlayerPrefs.SetInt("player1Selected", player1Selected);
        PlayerPrefs.SetInt("player2Selected", player2Selected);
        PlayerPrefs.SetInt("player2ok", player2Ok);
    }

    /// <summary>
    /// Each value is read from PlayerPrefs when its key exists. Otherwise it gets its starting
    /// value: 1000, 500, 300 and 200 coins for the powerups, 50 diamonds for the multipliers, 4
    /// seconds for the durations, and player 1 selected.
    /// </summary>
    public void LoadGame()
    {
        if (PlayerPrefs.HasKey("player1Selected"))
        {
            player1Selected = PlayerPrefs.GetInt("player1Selected");
        }
        else
        {
            player1Selected = 1;
        }

        if (PlayerPrefs.HasKey("player2Selected"))
        {
            player2Selected = PlayerPrefs.GetInt("player2Selected");
        }
        else
        {
            player2Selected = 0;
        }

        if (PlayerPrefs.HasKey("player2ok"))
        {
            player2Ok = PlayerPrefs.GetInt("player2ok");
        }
        else
        {
            player2Ok = 0;
        }

        // Both branches read the stored value. For a missing key, PlayerPrefs.GetInt returns 0, so
        // a new player starts with no coins and, just below, no diamonds.
        if (PlayerPrefs.HasKey("Coins"))
        {
            gameCoins = PlayerPrefs.GetInt("Coins");
        }
        else
        {
            gameCoins = PlayerPrefs.GetInt("Coins");
        }

        if (PlayerPrefs.HasKey("Diamond"))
        {
            gameDiamonds = PlayerPrefs.GetInt("Diamond");
        }
        else
        {
            gameDiamonds = PlayerPrefs.GetInt("Diamond");
        }

        if (PlayerPrefs.HasKey("Cost1"))
        {
            cost1 = PlayerPrefs.GetInt("Cost1");
        }
        else
        {
            cost1 = 1000;
        }

        if (PlayerPrefs.HasKey("Cost2"))
        {
            cost2 = PlayerPrefs.GetInt("Cost2");
        }
        else
        {
            cost2 = 500;
        }

        if (PlayerPrefs.HasKey("Cost3"))
        {
            cost3 = PlayerPrefs.GetInt("Cost3");
        }
        else
        {
            cost3 = 300;
        }

        if (PlayerPrefs.HasKey("Cost4"))
        {
            cost4 = PlayerPrefs.GetInt("Cost4");
        }
        else
        {
            cost4 = 200;
        }

        if (PlayerPrefs.HasKey("upCostGoldDia"))
        {
            costGoldDiaUpgrade = PlayerPrefs.GetInt("upCostGoldDia");
        }
        else
        {
            costGoldDiaUpgrade = 50;
        }

        if (PlayerPrefs.HasKey("upCostScoreDia"))
        {
            costScoreDiaUpgrade = PlayerPrefs.GetInt("upCostScoreDia");
        }
        else
        {
            costScoreDiaUpgrade = 50;
        }

        if (PlayerPrefs.HasKey("goldMode"))
        {
            goldModeTime = PlayerPrefs.GetFloat("goldMode");
        }
        else
        {
            goldModeTime = 4;
        }

        if (PlayerPrefs.HasKey("doublePoints"))
        {
            doublePointsTime = PlayerPrefs.GetFloat("doublePoints");
        }
        else
        {
            doublePointsTime = 4;
        }

        if (PlayerPrefs.HasKey("safeMode"))
        {
            safeModeTime = PlayerPrefs.GetFloat("safeMode");
        }
        else
        {
            safeModeTime = 4;
        }

        if (PlayerPrefs.HasKey("doubleJump"))
        {
            doubleJumpTime = PlayerPrefs.GetFloat("doubleJump");
        }
        else
        {
            doubleJumpTime = 4;
        }

        if (PlayerPrefs.HasKey("scoreToGive"))
        {
            scoreToGive = PlayerPrefs.GetInt("scoreToGive");
        }
        else
        {
            scoreToGive = 1;
        }

        if (PlayerPrefs.HasKey("ScorePerSec"))
        {
            scorePerSec = PlayerPrefs.GetFloat("ScorePerSec");
        }
        else
        {
            scorePerSec = 5;
        }

        // A stored price of 0 is replaced by the starting price. Without this, doubling 0 would
        // stay 0, leaving that upgrade free and never sold out.
        if (cost1 == 0)
        {
            cost1 = 1000;
        }

        if(cost2 == 0)
        {
            cost2 = 500;
        }

        if (cost3 == 0)
        {
            cost3 = 300;
        }

        if (cost4 == 0)
        {
            cost4 = 200;
        }

        // A diamond price of 0 would pass the first tier check forever while each purchase added
        // only 100. Resetting to 50 keeps the price on the 50, 150, 250 steps that Update expects.
        if(costGoldDiaUpgrade == 0)
        {
            costGoldDiaUpgrade = 50;
        }

        if (costScoreDiaUpgrade == 0)
        {
            costScoreDiaUpgrade = 50;
        }
    }
}
