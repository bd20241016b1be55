using UnityEngine;

public class returnToMenuButton : MonoBehaviour {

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
		// The 0.5 second delay lets the click sound play before the scene changes.
		Invoke("exitToMenu", 0.5f);
	}
	
	void exitToMenu(){
		Application.LoadLevel("Menu");
	}
}
