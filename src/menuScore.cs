/*
 * Shows the saved best score on the menu as digit sprites, taking Score or HardcoreScore according
 * to the HardcoreMode preference. Start picks the value and draws it. Update redraws whenever
 * HardcoreMode differs from the mode last drawn, so toggling hardcore mode refreshes the display.
 */
using UnityEngine;
using System.Collections.Generic;

public class menuScore : MonoBehaviour {

	public GameObject[] digits;
	public int score;
	private List<Vector3> tempPlace = new List<Vector3>();
	private int prevScoreState;
	private int i;
	// Use this for initialization
	void Start () {
		
		if(PlayerPrefs.HasKey("Score")){
		score = PlayerPrefs.GetInt("Score");
		} else {PlayerPrefs.SetInt("Score", 0);}
		
		if(PlayerPrefs.HasKey("HardcoreMode")){
		switch(PlayerPrefs.GetInt("HardcoreMode")){
			case 0:
			score = PlayerPrefs.GetInt("Score");
			break;
			
			case 1:
			score = PlayerPrefs.GetInt("HardcoreScore");
			break;
			}
			prevScoreState = PlayerPrefs.GetInt("HardcoreMode");
		
			}
			
		GenerateScoreSprites();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(prevScoreState != PlayerPrefs.GetInt("HardcoreMode")){
		switch(PlayerPrefs.GetInt("HardcoreMode")){
			case 0:
			score = PlayerPrefs.GetInt("Score");
			break;
			
			case 1:
			score = PlayerPrefs.GetInt("HardcoreScore");
			break;
			}
			
		GenerateScoreSprites();
		prevScoreState = PlayerPrefs.GetInt("HardcoreMode");
		
		}
	
	}
	
	void GenerateScoreSprites() {
		
		foreach(GameObject go in FindObjectsOfType<GameObject>()){
			
			for(int i = 0; i < 10; i++){
				if(go.name == "digit" + i + "(Clone)"){
				Destroy(go);
				}
			}
		}
		
		// Zero needs its own branch because GetIntArray's while loop returns an empty array for
		// it.
		if(score != 0){
	int[] tempArray = GetIntArray(score);
	
		for(i = 0; i < tempArray.Length; i ++){
		// Digits are laid out leftward from this object, 0.5 apart. For 407, the 7 sits at x, the
		// 0 at x-0.5 and the 4 at x-1.
		Instantiate(digits[tempArray[tempArray.Length - i - 1]], new Vector3(transform.position.x -0.5f*i, transform.position.y, transform.position.z), transform.rotation);
		
		}
		} else { 
			Instantiate(digits[0], transform.position, transform.rotation);
		}
		
}

	
	 private  int[] GetIntArray(int num){
		 List<int> listOfInts = new List<int>();
		 
		while (num > 0){
		 listOfInts.Add(num % 10);
		 num = num / 10;
		}
		listOfInts.Reverse();
		return listOfInts.ToArray();
		} 
		
		void OnGUI(){
		 }
		 
}
