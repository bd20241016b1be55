/*
 * Menu button that waits 0.1 s after a press, then reports the saved Score, HardcoreScore and
 * TotalScore to their three leaderboards and opens the leaderboard UI. A signed-out user is
 * authenticated first, and a successful result runs gPlayStuff again so the scores are reported
 * and the UI is shown.
 */
using UnityEngine;

public class menuLeaderboardButton : MonoBehaviour {

	public Sprite buttonIdle;
	public Sprite buttonPressed;
	
	private SpriteRenderer tsr;
	private string leaderboardID = "YOUR_LEADERBOARD_ID";
	private string leaderboardHCID = "YOUR_HARDCORE_LEADERBOARD_ID";
	private string leaderboardTotalID = "YOUR_TOTAL_LEADERBOARD_ID";
	
	// Use this for initialization
	void Start () {
		tsr = GetComponent<SpriteRenderer>();
		
		if(!PlayerPrefs.HasKey("TotalScore")){
			PlayerPrefs.SetInt("TotalScore", 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		
		if(PlayerPrefs.GetInt("Sound") == 1){
			GetComponent<AudioSource>().Play();
		}
		
		tsr.sprite = buttonPressed;
		
		Invoke("gPlayStuff", 0.1f);
	}
	
	void gPlayStuff (){
		
		tsr.sprite = buttonIdle;
		
		
		if (!Social.localUser.authenticated)
			
		{
			Social.localUser.Authenticate((bool result)=>{
				OnAuthCB(result);
			});
			}
			
			
		
		else if(Social.localUser.authenticated){
		// The three reports go out one after another and the UI opens without waiting for their
		// callbacks; OnSubmitScore only logs each result.
		Social.ReportScore(PlayerPrefs.GetInt("Score"), leaderboardID, OnSubmitScore);
		Social.ReportScore(PlayerPrefs.GetInt("HardcoreScore"), leaderboardHCID, OnSubmitScore);
		Social.ReportScore(PlayerPrefs.GetInt("TotalScore"), leaderboardTotalID, OnSubmitScore);
		Social.ShowLeaderboardUI();
		
		}
	}
	
	void OnAuthCB(bool result) {
			Debug.Log("GPGUI: Got Login Response: " + result);
			if(result) gPlayStuff();
			
		
	}
	
	public void OnSubmitScore(bool result) {
		Debug.Log("GPGUI: OnSubmitScore: "+result);
	}

	
}
