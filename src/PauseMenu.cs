/*
 * Pauses the run through Time.timeScale and counts down 3, 2, 1, GO before play resumes.
 * ResumeGame and StartGame both run WaitToGetReady, which keeps the time scale at 0 and waits one
 * real-time second per step. RestartGame and QuitToMain set the scale back to 1 before calling
 * GameManager.Reset or loading the menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public string mainMenuLevel;
    public GameObject pauseMenu;
    public GameObject pauseButton;
    public GameObject TimerText;
    public PlayerController thePlayerController;

    // Use this for initialization
    void Start ()
    {
        thePlayerController = GameObject.Find("Player").GetComponent<PlayerController>();
    }

    public void PauseGame()
    {
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
        pauseButton.SetActive(false);
    }

    public void ResumeGame()
    {
	   TimerText.SetActive(true);
        pauseMenu.SetActive(false);
        pauseButton.SetActive(true);
      StartCoroutine(WaitToGetReady());
    }

    public void RestartGame()
    {
        // GameManager.Reset calls StartGame, which sets the scale back to 0 for the countdown.
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        pauseButton.SetActive(true);
        FindObjectOfType<GameManager>().Reset();
    }

	public void QuitToMain()
	{
		Time.timeScale = 1;
		pauseMenu.SetActive(false);
		Application.LoadLevel(mainMenuLevel);

	}

	public void StartGame()
	{
		Time.timeScale = 0;
		TimerText.SetActive(true);
		// The pause button is hidden during the countdown and shown again when it ends.
		pauseButton.GetComponent<Image>().enabled = false;
		StartCoroutine(WaitToGetReady());
	}

    IEnumerator WaitToGetReady()
    {
        Time.timeScale = 0;
		TimerText.GetComponent<Text>().text = "" + 3;
        yield return WaitToResumeGame();

        TimerText.GetComponent<Text>().text = "" + 2;
        yield return WaitToResumeGame();

		TimerText.GetComponent<Text>().text = "" + 1;
		yield return WaitToResumeGame();

		TimerText.GetComponent<Text>().text = "GO";
		yield return WaitToResumeGame();

        Time.timeScale = 1;
		pauseButton.GetComponent<Image>().enabled = true;
	   TimerText.SetActive(false);
	   yield break;
    }

	IEnumerator WaitToResumeGame()
	{
	    float start = Time.realtimeSinceStartup;

		// Real time keeps running while timeScale is 0. For example, a start of 10.0 yields every
		// frame until 11.0, so the four steps take about four seconds.
		while (Time.realtimeSinceStartup < start + 1)
		{
			yield return 0;
		}
	}
}
