using UnityEngine;

public class menuFacebookButton : MonoBehaviour {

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
		// The delay shows the pressed sprite; idle returns just before the page opens.
		Invoke("openFacebook", 0.1f);
	}
	
	void openFacebook(){
		
		tsr.sprite = buttonIdle;
		Application.OpenURL("https://facebook.com/examplepage");
	}
}
