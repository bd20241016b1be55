/*
 * Switches this object's GUI texture to the game-over background the first frame the player's
 * gameState reads 2; isGameRunning stops it from reassigning the texture on later frames.
 */
using UnityEngine;

public class backgroundChanger : MonoBehaviour {

	public Texture backgroundActive;
	public Texture backgroundGameOver;
	private PlayerControl playerRef;
	
	private bool isGameRunning = true;

	void Start () {
		playerRef = GameObject.Find("amy").GetComponent<PlayerControl>();
	}
	
	// Update is called once per frame
	void Update () {
	  if(playerRef.gameState == 2 & isGameRunning){
			guiTexture.texture = backgroundGameOver;
			isGameRunning = false;
			}
	}
}
