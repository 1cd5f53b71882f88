/*
 * Loads the saved high score, coin and diamond totals, stored score and score rate from
 * PlayerPrefs on Start. Each frame it grows the run score at pointsPerSecond while scoreIncreasing
 * is set, raises and saves the high score once it is passed, refreshes the UI texts and saves the
 * coin, diamond and rate values. AddScore and AddDiamond change only the in-memory totals, which
 * Update writes out on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{

    public Text scoreText;
    public Text hiScoreText;
    public Text coinText;
    public Text diamondText;
    public Text newHSScoreText;
     public float scoreCount;
    public int totalCoinCount;
    public float hiScoreCount;
    public float storeScore;
    public int totalDiamondCount;
    public float pointsPerSecond;
    public bool scoreIncreasing;
 GameManager theGameManager;
    // Use this for initialization
    void Start()
    {
         // Each key is read only if present, so on a first launch the fields keep their Inspector
         // values.
         if(PlayerPrefs.HasKey ("HighScore"))
		 {
			hiScoreCount = PlayerPrefs.GetFloat ("HighScore");
		 }
		 if(PlayerPrefs.HasKey ("Coins"))
		 {
			totalCoinCount = PlayerPrefs.GetInt ("Coins");
		 }
		if(PlayerPrefs.HasKey ("StoreHighScore"))
		 {
			storeScore = PlayerPrefs.GetFloat ("StoreHighScore");
		 }
		 if(PlayerPrefs.HasKey ("Diamond"))
		 {
			totalDiamondCount = PlayerPrefs.GetInt ("Diamond");
		 }
		 	if(PlayerPrefs.HasKey ("ScorePerSec"))
		 {
			pointsPerSecond = PlayerPrefs.GetFloat ("ScorePerSec");
		 }

}

    // Update is called once per frame
    void Update()
    {
        if (scoreIncreasing)
        {
            // Scaling by deltaTime makes the rate per second: at 10 points per second and 0.02 s
            // frames, each frame adds 0.2.
            scoreCount += pointsPerSecond * Time.deltaTime;

        }
        if (scoreCount > hiScoreCount)
        {
            // storeScore keeps the best that stood before this run passed it.
            hiScoreCount = scoreCount;

            PlayerPrefs.SetFloat("HighScore", hiScoreCount);
            PlayerPrefs.SetFloat("StoreHighScore", storeScore);
        }
        else
        {
            // While the run is below the best, storeScore follows the high score each frame.
            storeScore = hiScoreCount;
        }
        // Mathf.Round shows whole numbers, so 12.6 shows as 13.
        scoreText.text = "" + Mathf.Round(scoreCount);
        hiScoreText.text = "HIGH SCORE: " + Mathf.Round(hiScoreCount);
        
        coinText.text = " " + totalCoinCount;
        PlayerPrefs.SetInt("Coins", totalCoinCount);
        diamondText.text = " " + totalDiamondCount;
        PlayerPrefs.SetInt("Diamond", totalDiamondCount);
		PlayerPrefs.SetFloat("ScorePerSec", pointsPerSecond);
    }

    public void AddScore(int pointsToAdd)
    {
        // AddScore adds to the coin total, not to scoreCount.
        totalCoinCount += pointsToAdd;
    }
    public void AddDiamond(int pointsToAdd)
    {
        totalDiamondCount += pointsToAdd;
    }
}
