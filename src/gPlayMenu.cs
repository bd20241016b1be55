/*
 * Makes GPGSocial the active social platform and tries to sign the user in at start, either when
 * no gPlay preference exists yet or when it is 1. The two conditions can't both hold. Update then
 * writes 1 to gPlay when the user becomes signed in and 0 when they sign out.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class gPlayMenu : MonoBehaviour {

private bool signedIn;
	
	void Start () {
		Social.Active = new GPGSocial();
		if(!signedIn & !PlayerPrefs.HasKey("gPlay") & !Social.localUser.authenticated ){
			
			
			Social.localUser.Authenticate((bool result)=>{
				OnAuthCB(result);
			});
			
		}
		
		if(!Social.localUser.authenticated & PlayerPrefs.GetInt("gPlay") == 1){
			
			Social.localUser.Authenticate((bool result)=>{
				OnAuthCB(result);
			});
		}
			
	}
	
	// Update is called once per frame
	void Update () {
		
			if(!signedIn & Social.localUser.authenticated){
				signedIn = true;
				PlayerPrefs.SetInt("gPlay", 1);
			}
		
			if(signedIn & !Social.localUser.authenticated){
				signedIn = false;
				PlayerPrefs.SetInt("gPlay", 0);
			}
	}
	
	void OnAuthCB(bool result) {
			Debug.Log("GPGUI: Got Login Response: " + result);
	}
	
}
