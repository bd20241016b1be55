/*
 * Makes GPGSocial the active platform and draws an immediate-mode GUI for it. While signed out,
 * only a Sign In button appears. Once signed in, buttons open leaderboards and achievements,
 * report achievement1 at 100 percent, post the score field (1500) to testLeaderBoard, and sign out
 * through NerdGPG. The result callbacks only log.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class signInScript : MonoBehaviour {

	private int score = 	1500;
	private int height = 100;
	private string testLeaderBoard = "YOUR_TEST_LEADERBOARD_ID";
	private string achievement1 = "YOUR_ACHIEVEMENT_1_ID";
	private string achievement2 = "YOUR_ACHIEVEMENT_2_ID";
	
	// Use this for initialization
	void Start () {
	Social.Active = new GPGSocial();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		
	}
	
	void OnGUI(){
		GUILayout.Space(20);
		GUILayout.BeginVertical();
		
		// Because of the && short-circuit, the Sign In button is drawn only while the user is
		// signed out.
		if (!Social.localUser.authenticated && GUILayout.Button("Sign In", GUILayout.Height(height))){
			
			
			Social.localUser.Authenticate((bool result)=>{
				OnAuthCB(result);
			});
		}
		
		if(Social.localUser.authenticated){
			if(GUILayout.Button("Leaderboards", GUILayout.Height(height))){
				
				Social.ShowLeaderboardUI();
			}
			
			if(GUILayout.Button("Unlock achievement", GUILayout.Height(height))){
				
				Social.ReportProgress(achievement1, 100.0, OnUnlockAC);
			}
				
			if(GUILayout.Button("Put score on leaderboard", GUILayout.Height(height))){
			
				Social.ReportScore(score, testLeaderBoard,OnSubmitScore);
			}
			
			if(GUILayout.Button("Achievements", GUILayout.Height(height))){
				
				Social.ShowAchievementsUI();
			}
      	 
			if(GUILayout.Button("Sign Out", GUILayout.Height(height))){
				
			NerdGPG.Instance().signOut();
			
			}
		}
	}
	
	/// <summary>
	/// Whatever the sign-in result, it requests achievements and their descriptions, and their
	/// handlers log how many arrived.
	/// </summary>
	void OnAuthCB(bool result) {
			Debug.Log("GPGUI: Got Login Response: " + result);
			Social.LoadAchievements(OnLoadAC);
			Social.LoadAchievementDescriptions(OnLoadACDesc);
			
		
	}
	
	public void OnLoadAC(IAchievement[] achievements) {
		Debug.Log("GPGUI: Loaded Achievements: "+achievements.Length);
	}
	
	public void OnLoadACDesc(IAchievementDescription[] acDesc) {
		Debug.Log("GPGUI: Loaded Achievement Description: "+acDesc.Length);
	}
	
	public void OnUnlockAC(bool result) {
		Debug.Log("GPGUI: OnUnlockAC "+result);
	}
	
	public void OnSubmitScore(bool result) {
		Debug.Log("GPGUI: OnSubmitScore: "+result);
	}
}
