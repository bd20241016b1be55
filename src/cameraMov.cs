/*
 * Keeps the camera ten units ahead of the amy object and eases its height toward target heights
 * queued as (x, height) points through SetNewHeight. Each frame Update takes the first queued
 * point within 10 units of the player whose height differs from the current one, removes it from
 * the list, and lerps toward its y.
 */
using UnityEngine;
using System.Collections.Generic;


public class cameraMov : MonoBehaviour {

	private Vector3 playerPosition;
	private GameObject tileSpawnPoint;

	private float height;
	private float targetHeight;

	private float nextHillTileX;
	public List<Vector2> upcomingTile;
	private int listElementToDestroy;
	private bool destoyTilePoint;

	private float[] upcomingTileHeight;



	void Start () {
		
		// A Sound preference of 1 enables the audio listener and 0 disables it; with no key the
		// listener stays as it is.
		if(PlayerPrefs.HasKey("Sound")){
		if(PlayerPrefs.GetInt("Sound") == 1){
			
			GetComponent<AudioListener>().enabled = true;
					}
		
		if(PlayerPrefs.GetInt("Sound") == 0){
			
			GetComponent<AudioListener>().enabled = false;
		}
		}
		height = -5.08f;
		playerPosition = GameObject.Find("amy").transform.position;
		
		height = transform.position.y;
		targetHeight = height;
		upcomingTile.Add(new Vector2(10f, 0f));
	}
	
	public void SetNewHeight(float pointX, float newHeight){
		upcomingTile.Add(new Vector2(pointX, newHeight));
	}
	// Update is called once per frame
	void Update () {
		
		listElementToDestroy = 0;
		destoyTilePoint = false;
		
		foreach(Vector2 point in upcomingTile){
			if (height != point.y & Mathf.Abs(playerPosition.x - point.x) < 10f){
				
				destoyTilePoint = true;
				targetHeight = point.y;
				break;
			}
			listElementToDestroy++;
		}
		
		if(destoyTilePoint){
			upcomingTile.RemoveAt(listElementToDestroy);
		}
		
		height = Mathf.Lerp(height, targetHeight, Time.deltaTime);
		
		// A lerp by deltaTime only ever approaches the target, so any gap under 0.01 is snapped
		// shut.
		if(Mathf.Abs(targetHeight - height) < 0.01f){
			height = targetHeight;
		}
		
		playerPosition = GameObject.Find("amy").transform.position;

		transform.position = new Vector3(playerPosition.x+10f, height+5f, transform.position.z);
		
	}
	
	void OnGUI(){
		
	}
}
