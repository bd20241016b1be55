using UnityEngine;

public class TileBehaivour : MonoBehaviour {

	private GameObject player;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("amy");
	}
	
	// Update is called once per frame
	void Update () {
	
	Vector3 pPos = player.transform.position;	
		
	// Tiles more than 30 units behind the player on x are destroyed.
	if(pPos.x - transform.position.x > 30f){
	Destroy(this.gameObject);
	}
	}
}
