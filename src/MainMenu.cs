/*
 * Runs the main menu: each panel (shop, diamond shop, settings, leaderboard) has an open method
 * and a close method. Opening hides its button, plays one click sound and calls Appodeal.hide,
 * while closing reverses this, plays the other sound and calls Appodeal.show. Start sends the
 * stored high score and asks for the leaderboard through the linked FbHolder. Escape quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public string playGameLevel;
    public GameObject shopMenu,diamondShop;
    public GameObject diamondBtn;
    public GameObject settings, settingsBtn;
    public GameObject leaderboardMenu, leaderboardBTN;
    public float highScore;
	private AudioSource closeMenuSound, openMenuSound;
    

    private ScoreManager scoreManager;

    public FbHolder fbHolder;

    public GameObject[] fullHDGameObjects;

    // Use this for initialization
    void Start()
    {
		// Both sounds are found by object name, so the scene needs objects named "Click" and
		// "ClickButton", or GetComponent on the null result throws.
		closeMenuSound = GameObject.Find ("Click").GetComponent<AudioSource>();
		openMenuSound = GameObject.Find ("ClickButton").GetComponent<AudioSource>();

        // setScore and QueryScores both return early when the user is not logged in to Facebook,
        // so a logged-out start sends nothing.
        fbHolder.setScore();
        fbHolder.QueryScores();
    }

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.Quit ();
		}
	}

	public void PlayGame()
    {
        // The scene is loaded by the name set in the inspector field playGameLevel.
        Application.LoadLevel(playGameLevel);
    }

// Shop 1
    public void Shop()
    {
        shopMenu.SetActive(true);
		diamondBtn.SetActive(false);
		openMenuSound.Play();
	   AppodealAds.Unity.Api.Appodeal.hide(4);
    }

// Exit Button 1
    public void ExitShop()
    {
        shopMenu.SetActive(false);
		diamondBtn.SetActive(true);
		closeMenuSound.Play();
	    AppodealAds.Unity.Api.Appodeal.show(16);
    }
// Diamond Shop
    public void DiamondShop()
    {
        diamondShop.SetActive(true);
        diamondBtn.SetActive(false);
        openMenuSound.Play();
        AppodealAds.Unity.Api.Appodeal.hide(4);
    }

// Exit Diamond Shop
    public void ExitDiamondShop()
    {
        diamondShop.SetActive(false);
        diamondBtn.SetActive(true);
        closeMenuSound.Play();
        AppodealAds.Unity.Api.Appodeal.show(16);
    }

// Settings
    public void Settings()
	{
		settings.SetActive(true);
		settingsBtn.SetActive(false);
		openMenuSound.Play();
		AppodealAds.Unity.Api.Appodeal.hide(4);
    }

//Exit Button 2
	public void ExitSettings()
	{
		settings.SetActive(false);
		settingsBtn.SetActive(true);
		closeMenuSound.Play();
		AppodealAds.Unity.Api.Appodeal.show(16);
	}

//Leaderboard
    public void Leaderboard()
    {
        leaderboardMenu.SetActive(true);
        leaderboardBTN.SetActive(false);
        openMenuSound.Play();
        // The score is sent again on every leaderboard opening; when logged out, the leaderboard
        // keeps whatever button state FbHolder last set.
        fbHolder.setScore();
        // When signed in, FbLogin refreshes the name, picture and scores.
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            // FbLogin's logged-in path does not touch the buttons, so the logout button is enabled
            // here.
            fbHolder.logoutBtn.SetActive(true);
            fbHolder.FbLogin();
        }
        AppodealAds.Unity.Api.Appodeal.hide(4);
    }
// Exit Leaderboard
    public void ExitLeaderboard()
    {
        leaderboardMenu.SetActive(false);
        leaderboardBTN.SetActive(true);
        closeMenuSound.Play();
        AppodealAds.Unity.Api.Appodeal.show(16);
    }
// Rate button.
    public void RateGame()
    {
		Application.OpenURL ("market://details?id=br.com.allelix.amazonrush");
    }
//Quit button
    public void QuitGame()
    {
        Application.Quit();
    }
  
}
