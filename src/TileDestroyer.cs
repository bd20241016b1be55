/*
 * Destroys every object entering this trigger and prints on screen whether any has been destroyed.
 */
using UnityEngine;

public class TileDestroyer : MonoBehaviour {

	public GameObject splash;
	private bool destroyAction;

	void Start () {
		destroyAction = false;
	
	}
	void OnTriggerEnter2D(Collider2D col){
		Destroy(col.gameObject);
		destroyAction = true;
	}
	void OnGUI(){
		GUI.Label(new Rect(200, Screen.height-20, 1000, 1000), destroyAction.ToString());
	}
}
