/*
 * Menu button that shows its pressed sprite and plays a click when sound is on. After 0.1 s
 * gPlayStuff restores the idle sprite and opens the achievements UI, signing the user in first if
 * needed. A successful sign-in calls gPlayStuff again, which then opens the UI.
 */
using UnityEngine;

public class menuAchievementsButton : MonoBehaviour {

	public Sprite buttonIdle;
	public Sprite buttonPressed;
	
	private SpriteRenderer tsr;
	// Use this for initialization
	void Start () {
		tsr = GetComponent<SpriteRenderer>();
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
		Social.ShowAchievementsUI();
		
		}
	}
	
	void OnAuthCB(bool result) {
			Debug.Log("GPGUI: Got Login Response: " + result);
			if(result) gPlayStuff();

	}
}
