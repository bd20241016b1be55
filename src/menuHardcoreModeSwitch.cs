/*
 * Flips the HardcoreMode preference between 0 and 1 on each click and shows the matching on or off
 * sprite; Start creates the key as 0 when it is missing.
 */
using UnityEngine;

public class menuHardcoreModeSwitch : MonoBehaviour {

	public Sprite spriteOn;
	public Sprite spriteOff;
	
	private SpriteRenderer tsr;
	// Use this for initialization
	void Start () {
		tsr = GetComponent<SpriteRenderer>();
		
		if(!PlayerPrefs.HasKey("HardcoreMode")){
			PlayerPrefs.SetInt("HardcoreMode", 0);
		}
		
		if(PlayerPrefs.GetInt("HardcoreMode") == 1){
			tsr.sprite = spriteOn;
		}else{
			tsr.sprite = spriteOff;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		
		if(PlayerPrefs.GetInt("Sound") == 1){
				GetComponent<AudioSource>().Play();
			}
		
		
		// A stored value other than 0 or 1 matches no case, so the click changes nothing.
		switch(PlayerPrefs.GetInt("HardcoreMode")){
			case 0:
			tsr.sprite = spriteOn;
			PlayerPrefs.SetInt("HardcoreMode", 1);
			break;
			
			case 1:
			tsr.sprite = spriteOff;
			PlayerPrefs.SetInt("HardcoreMode", 0);
			break;
		}
	}
}
