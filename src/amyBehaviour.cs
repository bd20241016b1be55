/*
 * Fires a random expression trigger on this object's Animator every deltaTime seconds, starting
 * after playDelay seconds. The first call always smiles, and later calls choose a single blink, a
 * double blink or a smile.
 */
using UnityEngine;

public class amyBehaviour : MonoBehaviour {

	private Animator anim;
	public float deltaTime = 3.0f;
	public float playDelay = 3.0f;
	
	private int prevChoise;
	private int choise;
	private bool firstLoad = true;
	
	// Use this for initialization
	void Start () {
	anim = GetComponent<Animator>();
	InvokeRepeating("Emote", playDelay, deltaTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Emote(){
		if(firstLoad){
			prevChoise = 2;
			anim.SetTrigger("smile");
			firstLoad = false;
		} else {
		choise = Random.Range(0, 4);
		
		// A smile never repeats back to back, because a second one becomes a single blink; a roll
		// of 3 also plays a single blink.
		if(prevChoise == 2 & choise == 2){
			choise = 0 ;
		}
		
		switch(choise){
			case 0:
			anim.SetTrigger("singleBlink");
			break;
			
			case 1:
			anim.SetTrigger("doubleBlink");
			break;
			
			case 2: 
			anim.SetTrigger("smile");
			break;
			
			default:
			anim.SetTrigger("singleBlink");
			break;
			}
			
			prevChoise = choise;
		}
	}
}
