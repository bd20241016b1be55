/*
 * Sets this object's sprite whenever the player's gameState changes. States 0 and 1 show the pause
 * menu sprite. State 2 shows the new-record sprite if globalScore beats the best score read at
 * start, and the retry sprite otherwise.
 */
using UnityEngine;

public class gameStateSprite : MonoBehaviour {

	public Sprite pauseMenuSprite;
	public Sprite retrySprite;
	public Sprite newRecordSprite;
	
	private int prevGameState;
	private SpriteRenderer tsr;
	private PlayerControl playerControlScript;
	private int lastScore;

	
	void Start () {
		tsr = GetComponent<SpriteRenderer>();
		playerControlScript = GameObject.Find("amy").GetComponent<PlayerControl>();
		
		 // The saved best score is read from HardcoreScore when HardcoreMode is 1, and from Score
		 // otherwise.
		 lastScore = PlayerPrefs.GetInt(PlayerPrefs.GetInt("HardcoreMode") == 1 ? "HardcoreScore" : "Score");
	}
	
	void Update () {
	
	// prevGameState starts at 0, so no sprite is assigned until the state first moves away from 0.
	if(prevGameState != playerControlScript.gameState){
		
		switch(playerControlScript.gameState){
			case 0:
			tsr.sprite = pauseMenuSprite;
			
			break;
			
			case 1:
			tsr.sprite = pauseMenuSprite;
			break;
			
			case 2:
			if(playerControlScript.globalScore > lastScore){
			tsr.sprite = newRecordSprite;
			} else {
			tsr.sprite = retrySprite;
			}
			break;
			
		}
		
		prevGameState = playerControlScript.gameState;
	}
	}
}
