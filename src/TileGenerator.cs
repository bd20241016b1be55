/*
 * Generates ground tiles ahead of the player. Each time the player has moved at least 20 units
 * since the last spawn, it picks an uphill, downhill or flat tile at random and places it at this
 * generator's x and the current ground height. It then passes that height to the camera.
 * groundLevel counts height steps of 2.53 units. The player's score widens how much of each tile
 * array can be chosen, which raises difficulty as the run goes on.
 */
using UnityEngine;

public class TileGenerator : MonoBehaviour {

	public GameObject[] tiles;
	/// <summary>
	/// Exclusive end index of the tiles allowed at each difficulty stage, because Random.Range with
	/// int arguments never returns its upper bound.
	/// </summary>
	public int level1FlatTilesEnd;
	public int level2FlatTilesEnd;

	public GameObject[] uphillTiles;
	public int level1UphillTilesEnd;
	public int level2UphillTilesEnd;

	public GameObject[] downhillTiles;
	public int level1DownhillTilesEnd;
	public int level2DownhillTilesEnd;

	/// <summary>
	/// Current ground height in steps of 2.53 units; slopes change it by one.
	/// </summary>
	private int groundLevel = 0;
	private bool firstTime = true;
	private float previousX;
	private GameObject player;
	private Vector3 tempVec = new Vector3();
	private int tileIndex = 0;
	private int tileProb = 0;
	private GameObject followingCamera;
	private cameraMov camClass;
	private PlayerControl playerRef;
	
	void Start () {
		playerRef = GameObject.Find("amy").GetComponent<PlayerControl>();
		followingCamera = GameObject.Find("mainCamera");
		camClass = followingCamera.GetComponent<cameraMov>();
		
		firstTime = true;
		player = GameObject.Find("amy");
		previousX = player.transform.position.x;
	}

	
	
	void Update () {
		
		
		if (Mathf.Abs(previousX - player.transform.position.x) >= 20){
			// tileProb is 0 to 99, so 91 to 99 chooses uphill (9%), 81 to 90 downhill (10%) and 0
			// to 80 flat (81%). The ranges do not overlap, so exactly one tile is placed.
			tileProb = Random.Range(0, 100);
			if(tileProb<=100 & tileProb>90){
				if(playerRef.globalScore < 100){
					tileIndex = Random.Range(0,level1UphillTilesEnd);
				}
				if(playerRef.globalScore >= 100 & playerRef.globalScore < 200){
					tileIndex = Random.Range(0,level2UphillTilesEnd);
				}
				if(playerRef.globalScore >= 200){
					tileIndex = Random.Range(0,uphillTiles.Length);
				}
				// An uphill tile sits at the current level and raises it afterwards, so a
				// following flat tile at level 0 lands at y = 2.53.
				tempVec = new Vector3(transform.position.x , 2.53f * groundLevel, 0);
				Instantiate(uphillTiles[tileIndex], tempVec, transform.rotation);
				groundLevel++;
				previousX = player.transform.position.x;
				
			}
			if(tileProb<=90 & tileProb>80){
				if(playerRef.globalScore < 100){
					tileIndex = Random.Range(0,level1DownhillTilesEnd);
				}
				if(playerRef.globalScore >= 100 & playerRef.globalScore < 200){
					tileIndex = Random.Range(0,level2DownhillTilesEnd);
				}
				if(playerRef.globalScore >= 200){
					tileIndex = Random.Range(0,downhillTiles.Length);
				}
				// A downhill tile lowers the level first, so it sits one step below the ground
				// before it.
				groundLevel--;
				tempVec = new Vector3(transform.position.x , 2.53f * groundLevel, 0);
				Instantiate(downhillTiles[tileIndex], tempVec, transform.rotation);
				previousX = player.transform.position.x;
				
			}
			if(tileProb<=80 & tileProb>=0){
				// Flat tiles open up at scores of 200 and 500, later than the slope thresholds of
				// 100 and 200.
				if(playerRef.globalScore < 200){
					tileIndex = Random.Range(0,level1FlatTilesEnd);
				}
				if(playerRef.globalScore >= 200 & playerRef.globalScore < 500){
					tileIndex = Random.Range(0,level2FlatTilesEnd);
				}
				if(playerRef.globalScore >= 500){
					tileIndex = Random.Range(0,tiles.Length);
				}
				tempVec = new Vector3(transform.position.x , 2.53f * groundLevel, 0);
				Instantiate(tiles[tileIndex], tempVec, transform.rotation);
				previousX = player.transform.position.x;
				
			}
			camClass.SetNewHeight(transform.position.x, 2.53f * groundLevel);
		}
	}
	
	
	/// <summary>
	/// Chooses from the whole flat array and places the tile at the generator's own position,
	/// without changing groundLevel.
	/// </summary>
	void Spawn () {
		int tileIndex = Random.Range(0, tiles.Length);
		Instantiate(tiles[tileIndex], transform.position, transform.rotation);
	}
}
