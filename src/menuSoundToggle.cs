/*
 * Mute button backed by the Sound preference, where 1 means on and 0 means off. Start copies the
 * stored value into soundOn and the sprite, and writes 1 when the key is missing. A click shows
 * the pressed sprite, and after 0.1 s the state flips and is saved; turning sound on also plays a
 * click.
 */
using UnityEngine;

public class menuSoundToggle : MonoBehaviour {

	public Sprite buttonIdle;
	public Sprite buttonPressed;
	public Sprite muteIdle;
	public Sprite mutePressed;

	private SpriteRenderer tsr;
	private bool soundOn = true;
	// Use this for initialization
	void Start () {
		tsr = GetComponent<SpriteRenderer>();
		
		
		if(PlayerPrefs.HasKey("Sound")){
		
		if(PlayerPrefs.GetInt("Sound") == 1){
			soundOn = true;
			tsr.sprite = buttonIdle;
		}
		
		
		if(PlayerPrefs.GetInt("Sound") == 0){
			soundOn = false;
			tsr.sprite = muteIdle;
		}
		
		} 
		
		// When the key is missing, the sprite is left as it was set on the object.
		if(!PlayerPrefs.HasKey("Sound")){
			soundOn = true; 
			PlayerPrefs.SetInt("Sound", 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		
		switch(soundOn){
			case false:
				tsr.sprite = mutePressed;
				Invoke("turnOn", 0.1f);
			break;
			
			case true:
				tsr.sprite = buttonPressed;
				Invoke("turnOff", 0.1f);
				break;
		}
		

		}
		
		void turnOff(){
			tsr.sprite = muteIdle;
			
			soundOn = false;
			
			PlayerPrefs.SetInt("Sound", 0);
		}
		
		void turnOn(){
			tsr.sprite = buttonIdle;
			
			soundOn = true;
			
			PlayerPrefs.SetInt("Sound", 1);
			GetComponent<AudioSource>().Play();
		}	
	}
