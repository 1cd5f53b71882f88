/*
 * Connects the game to Facebook through the Unity SDK: it shows a login button, and after login it
 * shows the player's first name, a 128-pixel profile picture and a leaderboard. Awake starts the
 * SDK, and SetInit decides whether the login button appears. FbLogin and AuthCallBack both send
 * the same three Graph requests, and each reply arrives in its own callback. ScoresCallBack
 * rebuilds the leaderboard rows under scrollContainPanel from the raw JSON. LogOut hands off to a
 * polling coroutine, which restores the logged-out UI once FB.IsLoggedIn turns false.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
public class FbHolder : MonoBehaviour
{
	public GameObject loginBtn, logoutBtn;
	public Image profilePic;
	public Text userNameText;
	/// <summary>
	/// scoreEntryPanel is the template cloned for each leaderboard row, and it is also shown on
	/// login and hidden on logout; scrollContainPanel is the grid parent whose children are
	/// replaced on every score query.
	/// </summary>
	public GameObject scoreEntryPanel,scrollContainPanel;
	private List<object> scoreList = null;

	void Awake()
	{
		// The picture and both buttons start hidden, so only SetInit, once the SDK is ready, shows
		// the login button; a session that is already logged in shows neither button until
		// AuthCallBack or MainMenu enables them.
		profilePic.gameObject.SetActive (false);
		loginBtn.SetActive (false);
		logoutBtn.SetActive (false);
		FB.Init (SetInit, OnHideUnity);
	}
	void SetInit()
	{
		if (FB.IsLoggedIn) {
			Debug.Log ("fb is logged in");
		} else {
			Debug.Log ("Fb is not logged in");
			loginBtn.SetActive (true);
		}

	}

	/// <summary>
	/// A time scale of 0 freezes scaled game time while the SDK hides the game, and 1 restores
	/// normal speed when it returns.
	/// </summary>
	void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}
//	Login Callback...
//	Login and proceed
	public void FbLogin()
	{
		// When logged out, the permission list is sent with the login request and the outcome goes
		// to AuthCallBack; when already logged in, the same three data requests are sent directly,
		// without changing any buttons or panels.
		if (!FB.IsLoggedIn) {
			List<string> perms = new List<string> (){ "email", "public_profile", "user_friends", "publish_actions" };
			FB.LogInWithReadPermissions (perms, this.AuthCallBack);
		} else {
			Debug.Log ("Dukche Touch");
			FB.API ("/me?fields=first_name", HttpMethod.GET, this.DisplayUserName);
			FB.API ("/me/picture?type=square&height=128&width=128",HttpMethod.GET,DisplayProfilePic);
			QueryScores ();
		}
	}
	public void LogOut()
	{
		if (FB.IsLoggedIn) {
			FB.LogOut ();
			// The coroutine, not this method, restores the logged-out UI, and it does so only
			// after FB.IsLoggedIn reports false.
			StartCoroutine ("CheckForSuccussfulLogout");
		}
	}
	void AuthCallBack (IResult result)
	{
		// The error is checked first; a result with no error that still leaves the user logged out
		// falls through to the last branch, which only writes a log line.
		if (result.Error != null) {
			Debug.Log (result.Error);
		} else if (FB.IsLoggedIn) {
			Debug.Log ("Fb is logged in");
			FB.API ("/me?fields=first_name", HttpMethod.GET, this.DisplayUserName);
			FB.API ("/me/picture?type=square&height=128&width=128",HttpMethod.GET,DisplayProfilePic);
			QueryScores ();
			loginBtn.SetActive (false);
			logoutBtn.SetActive (true);
			// Both panels are hidden by the logout coroutine, so a later login must show them
			// again here.
			if (!scoreEntryPanel.activeSelf) {
				scoreEntryPanel.SetActive (true);
			}
			if (!scrollContainPanel.activeSelf) {
				scrollContainPanel.SetActive(true);
			}
		} else {
			Debug.Log ("Fb is not logged in");
		}
	}
	void DisplayUserName(IResult result)
	{
		if (result.Error == null) {
			Debug.Log ("Your Name is " + result.ResultDictionary ["first_name"]);
			// Only first_name was requested, so that is the single key read from the result
			// dictionary.
			userNameText.text = "Hello " + result.ResultDictionary ["first_name"] ;

		} else {
			Debug.Log (result.Error);
		}
	}
	void DisplayProfilePic(IGraphResult result)
	{
		if (result.Texture != null) {
			// The 128×128 rect matches the requested picture size, and a default Vector2 puts the
			// pivot at the bottom-left corner (0,0).
			profilePic.sprite = Sprite.Create(result.Texture,new Rect(0,0,128,128),new Vector2());
			profilePic.gameObject.SetActive(true);
		} else {
			Debug.Log (result.Error);
		}
	}

	public void QueryScores()
	{
		if (!FB.IsLoggedIn) {
			return;
		}
		// The reply is handled by ScoresCallBack; the query asks for the score and user fields and
		// carries a limit of 30.
		FB.API ("/app/scores?fields=score,user.limit(30)", HttpMethod.GET,ScoresCallBack);

	}

	void ScoresCallBack(IResult result)
	{
		Debug.Log (result.RawResult);
		if (result.Error != null) {
			Debug.Log (result.Error);
			return;
		}
		// The reply is expected to hold a "data" array whose entries have "score" and a "user"
		// object with "name" and "id".
		JSONNode node = JSON.Parse (result.RawResult);

		// Old rows are cleared first, so a repeat query does not leave the earlier rows alongside
		// the new ones.
		foreach (Transform child in scrollContainPanel.transform) {
			Destroy (child.gameObject);
		}

		for (int i = 0; i < node["data"].Count; i++) {
			GameObject go =Instantiate (scoreEntryPanel) as GameObject;
			RectTransform gt = go.GetComponent<RectTransform>();
			gt.anchorMin = new Vector2 (gt.rect.min.x,gt.rect.min.y);
			gt.anchorMax = new Vector2 (gt.rect.max.x,gt.rect.max.y);

			// The template must have children named FrndName, FrndScore, FriendAvatar and
			// AchievementAvatar; a missing one makes Find return null and GetComponent throw.
			Text user_Name = go.transform.Find ("FrndName").GetComponent<Text> ();
			Text user_Score = go.transform.Find ("FrndScore").GetComponent<Text> ();
			Image frndProfilePic = go.transform.Find ("FriendAvatar").GetComponent<Image> ();
			Image achievementAvatar = go.transform.Find ("AchievementAvatar").GetComponent<Image> ();

			user_Name.text = node["data"][i]["user"]["name"];
			user_Score.text = node["data"][i]["score"];

			string userId = node["data"][i]["user"]["id"];
			// The picture request is asynchronous. The lambda keeps this iteration's
			// frndProfilePic, so each avatar lands in its own row. A failed picture, or a row that a
			// newer query has destroyed, is passed over.
			FB.API("/"+userId+"/picture?type=square&height=128&width=128",HttpMethod.GET, res => {
				if (res.Texture != null && frndProfilePic != null)
					frndProfilePic.sprite = Sprite.Create (res.Texture, new Rect (0, 0, 128f, 128f), new Vector2 ());
			});

			//MAIN WORKER
			go.transform.SetParent(scrollContainPanel.transform,false);

			//MANAGING GRID CELL SIZE DINAMICALLY
			float width = scrollContainPanel.gameObject.GetComponent<RectTransform>().rect.width;
			// Each cell is the panel width less 20 and one third of the parent's height. For
			// example, a 400-wide panel inside a 600-tall parent gives cells of 380 × 200, so
			// three rows fill the visible area.
			float height = scrollContainPanel.transform.parent.gameObject.GetComponent<RectTransform>().rect.height;
			Vector2 newCellSize = new Vector2 (width-20, height/3);
			scrollContainPanel.GetComponent<GridLayoutGroup>().cellSize = newCellSize;
		}
	}

	public void setScore()
	{
		if (!FB.IsLoggedIn) {
			return;
		}
		// Without a HighScore key the submitted score is 0; the stored float is truncated by the
		// cast, so 12.9 is posted as "12".
		int score = 0; 
		if (PlayerPrefs.HasKey ("HighScore")) {
			float storedScore = PlayerPrefs.GetFloat ("HighScore");
			score = (int)storedScore;
			Debug.Log (score);
		}
		Dictionary<string,string> myScore = new Dictionary<string, string> ();
		myScore ["score"] = "" + score;
		FB.API ("/me/scores", HttpMethod.POST,delegate(IGraphResult result) {
			Debug.Log ("Score submit result : "+result.RawResult);
		},myScore);

	}

	/// <summary>
	/// Polls every 0.1 s by starting a fresh copy of itself and then ending. WaitForSeconds counts
	/// scaled time, so the poll does not advance while Time.timeScale is 0.
	/// </summary>
	IEnumerator CheckForSuccussfulLogout()
	{
		if (FB.IsLoggedIn) {
			yield return new WaitForSeconds (0.1f);
			StartCoroutine ("CheckForSuccussfulLogout");
		} else {
			loginBtn.SetActive (true);
			logoutBtn.SetActive (false);
			scoreEntryPanel.SetActive (false);
			scrollContainPanel.SetActive (false);
			profilePic.gameObject.SetActive(false);
		}
	}
}
