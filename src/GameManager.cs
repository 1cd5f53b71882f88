using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles death and respawn. It records the start positions, shows the death menu and counts
/// deaths so that every third one plays an interstitial.
/// </summary>
public class GameManager : MonoBehaviour
{
//object that spawns platform
    public Transform platformGenerator;
    /// <summary>
    /// Saved in Start so that Reset can put the generator and the player back.
    /// </summary>
    private Vector3 platformStartPoint;
	
    public PlayerController thePlayer;
    private Vector3 playerStartPoint;

    private PlatformDestroyer[] platformList;
    private ScoreManager theScoreManager;
    private PowerupManager thePowerupManager;
    private PauseMenu thePauseMenu;
    public DeathMenu theDeathScreen;
    private Scroll theScroll;

    public bool powerupReset;

	//variable for shhowing ADS
    private int showADSCount = 0;
	public GameObject[] fullHDGameObjects;

	// Use this for initialization
	void Start ()
	{
//      save platform start position through platform generator 
        platformStartPoint = platformGenerator.position;
//      save position of player
        playerStartPoint = thePlayer.transform.position;

        //find score text and store reference to it
        theScoreManager = FindObjectOfType<ScoreManager>();

	   //find Background and store reference to script scroll function
	    theScroll = GameObject.Find("Background").GetComponent<Scroll>();

		//find pause Menu and store reference to it
		thePauseMenu = FindObjectOfType<PauseMenu>();

        //find power up manager and store reference to it
        thePowerupManager = FindObjectOfType<PowerupManager>();

		//find player controller and store reference to it    
        thePlayer = GameObject.Find("Player").GetComponent<PlayerController>();

		string appKey = "YOUR_APPODEAL_APP_KEY";
		AppodealAds.Unity.Api.Appodeal.disableLocationPermissionCheck ();
		AppodealAds.Unity.Api.Appodeal.initialize(appKey, 1);

        }
	
	// Update is called once per frame
	void Update ()
	{
	// Runs every frame, so ad type 4 cannot stay visible during play.
	AppodealAds.Unity.Api.Appodeal.hide(4);
	if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.Quit ();
		}

	//FOR TEST PURPOSES
	if (Input.GetKeyDown (KeyCode.Alpha0)) 
		{
			// Debug key 0 zeroes the ScoreManager counters.
			theScoreManager.scoreCount = 0;
			theScoreManager.hiScoreCount = 0;
			theScoreManager.totalCoinCount = 0;
			theScoreManager.totalDiamondCount = 0;
		}
    }

// Deactivates score and platforms to display death menu and score
    public void RestartGame()
    {
	    theScoreManager.scoreIncreasing = false;

		thePlayer.gameObject.SetActive(false);

		thePauseMenu.pauseButton.SetActive(false);

        theDeathScreen.gameObject.SetActive(true);

        thePowerupManager.goldModeIndicator.SetActive(false);
        thePowerupManager.safeModeIndicator.SetActive(false);
        thePowerupManager.doublePointsIndicator.SetActive(false);
        thePowerupManager.doubleJumpIndicator.SetActive(false);

	   // Reset shows the interstitial when this reaches 3 and then sets it back to 0.
	   showADSCount++;
	   Debug.Log(showADSCount);
	
		//used to determine if player has reached new highscore based off highscore save
	    if(theScoreManager.scoreCount > theScoreManager.storeScore)
		{
			theScoreManager.newHSScoreText.gameObject.SetActive(true);
			
		}
		else
		{
			theScoreManager.newHSScoreText.gameObject.SetActive(false);
		}
	   
    }

    public void Reset()
    {   		
		if( showADSCount == 3 ){
			if (AppodealAds.Unity.Api.Appodeal.isLoaded(1))
				AppodealAds.Unity.Api.Appodeal.show(1);
			showADSCount = 0;
		}
		
		//reactivate platforms after being used and set to false
		platformList =  FindObjectsOfType<PlatformDestroyer>();
        for (int i = 0; i < platformList.Length; i++)
        {
            platformList[i].gameObject.SetActive(false);
        }

        thePlayer.transform.position = playerStartPoint;
        platformGenerator.position = platformStartPoint;

				
		//reactivate scoremanager to continue score count
		theScoreManager.scoreCount = 0;
		theScoreManager.scoreIncreasing = true;

		//reactivate the player
		thePlayer.gameObject.SetActive(true);

		//when player dies resets powerups
        powerupReset = true;

		//display pause button
        thePauseMenu.pauseButton.SetActive(true);

        // StartGame freezes time and runs the 3-2-1 countdown before play resumes.
        FindObjectOfType<PauseMenu>().StartGame();

        //setting background speed when starting game
	    theScroll.speed = .1f;

		//deactvate death menu
        theDeathScreen.gameObject.SetActive(false);

	   //when respawning deactivate coin reward text
       theDeathScreen.coinRewardTXT.gameObject.SetActive(false);
	   theDeathScreen.videoAdsBtn.SetActive(true);
	   theDeathScreen.freeCoinsTXT.gameObject.SetActive(true);
	    }

}
