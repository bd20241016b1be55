/*
 * Play button that shows its pressed sprite, plays a click when sound is on, hides ads, and loads
 * the Level scene after 0.5 s.
 */
using UnityEngine;

public class menuPlayButton : MonoBehaviour {
	
	private SpriteRenderer tsr;
	public Sprite buttonIdle;
	public Sprite buttonPressed;
	// Use this for initialization
	void Start () {
		tsr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		
		tsr.sprite = buttonPressed;
			
			if(PlayerPrefs.GetInt("Sound") == 1){
			GetComponent<AudioSource>().Play();
			}
		
		// Setting gPlay to 0 while signed out stops the menu from signing in automatically on
		// later starts.
		if(!Social.localUser.authenticated)
		{ 
			PlayerPrefs.SetInt("gPlay", 0);
		}
		
		AdvertisementHandler.HideAds();
		Invoke("startGame", 0.5f);
	}
	
	void startGame(){
		Application.LoadLevel("Level");
	}
}
