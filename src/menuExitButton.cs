using UnityEngine;

public class menuExitButton : MonoBehaviour {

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
		
			// The delay lets the pressed sprite and click sound show before quitting.
			Invoke ("exitGame", 0.2f);
		}
		
	void exitGame(){
		Application.Quit();
	
	}
}
