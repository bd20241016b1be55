/*
 * Draws the player's running score as a centred row of digit sprites followed by a meter sprite.
 * Update copies globalScore from amy's PlayerControl. Every 0.1 s GenerateScoreSprites destroys
 * all digit and meter clones, instantiates fresh ones left to right, then parents them to this
 * object at unit local scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class gameScore : MonoBehaviour {

	public GameObject[] digits;
	public GameObject meterSprite;
	public int score;
	
	private float firstPointOffsetX;
	private List<Vector3> tempPlace = new List<Vector3>();
	private PlayerControl scoreRef;
	private int i;
	
	// Use this for initialization
	void Start () {
		scoreRef = GameObject.Find("amy").GetComponent<PlayerControl>();
		InvokeRepeating("GenerateScoreSprites", 0, 0.1f);
	}
	
	// Update is called once per frame
	void Update () {
		score = scoreRef.globalScore;
	}
	
void GenerateScoreSprites() {
		
		foreach(GameObject go in FindObjectsOfType<GameObject>()){
			for(int i = 0; i < 10; i++){
				if(go.name == "digit" + i + "(Clone)" | go.name == "meterSprite(Clone)"){
					Destroy(go);
				}
			}
		}
		
		int[] tempArray = GetIntArray(score);
		
		// For a three-digit score the row starts -0.5 * 3 / 2 = 0.75 units left of this object,
		// and the digits sit 0.58 apart.
		firstPointOffsetX = -0.5f * tempArray.Length/2;
		
			for(i = 0; i < tempArray.Length; i++){
				Instantiate(digits[tempArray[i]], new Vector3(transform.position.x + firstPointOffsetX + .58f*i, transform.position.y, transform.position.z), transform.rotation);
				}
		
				Instantiate(meterSprite, new Vector3(transform.position.x + firstPointOffsetX + .4f + .58f*tempArray.Length, transform.position.y - 0.2f , transform.position.z), transform.rotation);
	
		foreach(GameObject go2 in FindObjectsOfType<GameObject>()){
			for(int i = 0; i < 10; i++){
				if(go2.name == "digit" + i + "(Clone)" | go2.name == "meterSprite(Clone)"){
					go2.transform.parent = transform;
					go2.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				}
			}
		}
	
	}
	
	/// <summary>
	/// Splits a number into its decimal digits with the most significant first, so 407 gives {4, 0,
	/// 7}; because the loop is a do-while, zero gives {0}.
	/// </summary>
	private  int[] GetIntArray(int num){
		 List<int> listOfInts = new List<int>();
		 
		do {
		 listOfInts.Add(num % 10);
		 num = num / 10;
		} while (num > 0);
		listOfInts.Reverse();
		return listOfInts.ToArray();
		} 
}
