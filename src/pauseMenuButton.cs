/*
 * A single button that pauses, resumes or replays depending on the player's gameState. Update
 * copies each gameState change into buttonState and the matching idle sprite. A click plays a
 * sound, shows the pressed sprite, and after 0.1 s sets gameState to 1, sets it back to 0, or
 * hides ads and reloads the current scene.
 */
using UnityEngine;

public class pauseMenuButton : MonoBehaviour {

	public Sprite pauseButtonIdle;
	public Sprite pauseButtonPressed;
	public Sprite resumeButtonIdle;
	public Sprite resumeButtonPressed;
	public Sprite replayButtonIdle;
	public Sprite replayButtonPressed;
	
	private int buttonState;
	private int prevGameState;
	private SpriteRenderer tsr;
	private PlayerControl playerControlScript;
	private bool buttonPressed;
	
	// Use this for initialization
	void Start () {
	 tsr = GetComponent<SpriteRenderer>();
	 playerControlScript = GameObject.Find("amy").GetComponent<PlayerControl>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(prevGameState != playerControlScript.gameState){
			
			switch(playerControlScript.gameState){
				case 0:
				buttonState = 0;
				tsr.sprite = pauseButtonIdle;
				break;
				
				case 1:
				buttonState = 1;
				tsr.sprite = resumeButtonIdle;
				break;
				
				case 2:
				tsr.sprite = replayButtonIdle;
				buttonState = 2;
				break;
			}
			
			prevGameState = playerControlScript.gameState;
		}
	}
	
	void OnMouseDown() {
		
		if(PlayerPrefs.GetInt("Sound") == 1){
		GetComponent<AudioSource>().Play();
			}
		prevGameState = playerControlScript.gameState;
		buttonPressed = true;
		
		// Each branch clears buttonPressed, so only one branch fires per click. Without that, the
		// resume branch's switch to buttonState 0 would also trigger the pause branch below it.
		if(buttonState == 2 & buttonPressed){
			tsr.sprite = replayButtonPressed;
			buttonPressed = false;
			Invoke("restartLevel", 0.1f);
			}
		
		if(buttonState == 1 & buttonPressed){
			// buttonState changes at once, so a second click within the 0.1 s delay acts on the
			// new state.
			buttonState = 0;
			tsr.sprite = resumeButtonPressed;
			Invoke("gameMode", 0.1f);
			buttonPressed = false;
		} 
		
		if(buttonState == 0 & buttonPressed) {
			buttonState = 1;
			tsr.sprite = pauseButtonPressed;
			Invoke("pauseMenu", 0.1f);
			buttonPressed = false;
			}
	}
	
	void pauseMenu(){
		tsr.sprite = resumeButtonIdle;
		playerControlScript.gameState = 1;
	}
	
	void gameMode(){
		tsr.sprite = pauseButtonIdle;
		playerControlScript.gameState = 0;
	}
	
	void restartLevel(){
		AdvertisementHandler.HideAds();
		Application.LoadLevel(Application.loadedLevel);
	}
}
