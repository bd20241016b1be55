/*
 * Runs the player character of an endless runner, using the integer gameState as a switch: 0 moves
 * the character and handles play, 1 freezes it, and 2 ends the run. Update moves the character by
 * hand each frame, without physics forces. It linecasts for ground and obstacles, turns touches
 * into jumps, counts score by distance, and reports achievements through Unity's Social API,
 * backed here by GPGSocial. Update sets the jump flag and FixedUpdate consumes it to fire
 * animation triggers and sounds. prevGameState spots the first frame of each state so the
 * repeating footstep sound is started and stopped once. On death, updateScore saves the best and
 * lifetime scores to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class PlayerControl: MonoBehaviour {
	
	[HideInInspector]
	public bool facingRight = true;
	[HideInInspector]
	public bool jump = false;

	public AudioClip[] jumpClips;
	public AudioClip[] steppes;
	public AudioClip hitSound;
	public AudioClip landSound;


	/// <summary>
	/// Set in Awake from the "Sound" preference; a missing key reads as 0 and turns sound off,
	/// while any value other than 0 or 1 leaves it on.
	/// </summary>
	private bool soundOn = true;

	/// <summary>
	/// True while a mid-air jump is still available; it is used up by jumping while airborne and
	/// restored on every grounded frame.
	/// </summary>
	private bool doubleJump = true;
	/// <summary>
	/// Latch that lets a held touch trigger only one jump; it reopens only on a frame with no
	/// touches at all.
	/// </summary>
	private bool canTouch = true;
	
	/// <summary>
	/// Starts at -1 so the first frame in state 0 counts as entering that state and starts the
	/// footstep sound.
	/// </summary>
	private int prevGameState = -1;
	private int tauntIndex = 0;
	private Transform groundCheck;
	private bool grounded = false;
	
	private bool hit = false;
	private Transform hitCheck;
	private Animator anim;
	
	private GameObject animSprite;
	
	private bool dummyDeployed = false;
	public GameObject amyDummy;
	
	private bool landingSoundPlayed = false;

	private float h = 0;
	/// <summary>
	/// Vertical step per frame, not per second. A jump starts it at 0.34 and it drops by 0.016 each
	/// airborne frame, so the character rises for about 21 frames (0.34 / 0.016) before falling.
	/// </summary>
	private float vertSpeed = 0;
	
	/// <summary>
	/// Working copy of the position that is modified during a frame and written back to the
	/// transform at the end of the running branch.
	/// </summary>
	private Vector3 ForceVec;
	public int gameState = 0;
	private GameObject pauseMenuGO;
	/// <summary>
	/// Resting height of the pause menu, captured in Awake. State 0 eases the menu back to it,
	/// while states 1 and 2 ease it to 0.3.
	/// </summary>
	private float pauseMenuY;

	public int globalScore;
	/// <summary>
	/// Defaults to 0, so the first point is scored as soon as the character is more than 3 units
	/// from x = 0.
	/// </summary>
	private float playerLastScoreCheckpointX;
	/// <summary>
	/// Ensures the end-of-run save is scheduled only once, although state 2 runs every frame.
	/// </summary>
	private bool updateRecords = false;
	
	private bool hardcoreMode = false;
	
	//Achievements unlock variable
	private bool achievement1TGR = false;
	private bool achievement2TGR = false;
	private bool achievement3TGR = false;
	private bool achievement4TGR = false;
	private bool achievement5TGR = false;
	private bool achievement6TGR = false;
	private bool achievement7TGR = false;
	private bool achievement8TGR = false;
	private bool achievement9TGR = false;
	private bool achievement10TGR = false;
	private bool achievement11TGR = false;
	private bool achievement12TGR = false;
	private bool achievement13TGR = false;
	
	//Achievements ID values
	private string achievement1ID = "ACHIEVEMENT_1_ID";
	private string achievement2ID = "ACHIEVEMENT_2_ID";
	private string achievement3ID = "ACHIEVEMENT_3_ID";
	private string achievement4ID = "ACHIEVEMENT_4_ID";
	private string achievement5ID = "ACHIEVEMENT_5_ID";
	private string achievement6ID = "ACHIEVEMENT_6_ID";
	private string achievement7ID = "ACHIEVEMENT_7_ID";
	private string achievement8ID = "ACHIEVEMENT_8_ID";
	private string achievement9ID = "ACHIEVEMENT_9_ID";
	private string achievement10ID = "ACHIEVEMENT_10_ID";
	private string achievement11ID = "ACHIEVEMENT_11_ID";
	private string achievement12ID = "ACHIEVEMENT_12_ID";
	private string achievement13ID = "ACHIEVEMENT_13_ID";
	
	/// <summary>
	/// Lifetime score loaded from "TotalScore"; the global achievements compare it plus the current
	/// run's score against their thresholds.
	/// </summary>
	private int totalDistance;
	
	void Start () {
		Social.Active = new GPGSocial();
		// Sign-in is attempted only when the "gPlay" preference is 1 and the user is not already
		// authenticated.
		if((PlayerPrefs.GetInt("gPlay") == 1) & (!Social.localUser.authenticated))
			Social.localUser.Authenticate(OnAuthCB);
		if(PlayerPrefs.GetInt("HardcoreMode") == 1)
			hardcoreMode = true;
		totalDistance = PlayerPrefs.GetInt("TotalScore");
}
	
	/// <summary>
	/// Awake runs before Start and caches the objects Update depends on. A missing "pauseMenu" or
	/// "playerSprite" object makes the lookups below throw.
	/// </summary>
	void Awake () {
		if(PlayerPrefs.GetInt("Sound") == 1)
			soundOn = true;
		if(PlayerPrefs.GetInt("Sound") == 0)
			soundOn = false;
		pauseMenuGO = GameObject.Find("pauseMenu");
		pauseMenuY = pauseMenuGO.transform.localPosition.y;
		h = 0;
		groundCheck = transform.Find("groundCheck");
		hitCheck = transform.Find("hitCheck");
		anim = GameObject.Find("playerSprite").GetComponent<Animator>();
		animSprite = GameObject.Find("playerSprite");
	}
	
	void Update () {

		switch(gameState){
			case 0:

				anim.enabled = true;
				// Do the player game stuff.
				// Animation.
				if(Mathf.Abs(pauseMenuGO.transform.localPosition.y - pauseMenuY)>0.01f){
					pauseMenuGO.transform.localPosition = Vector3.Lerp(pauseMenuGO.transform.localPosition, new Vector3(pauseMenuGO.transform.localPosition.x, pauseMenuY, pauseMenuGO.transform.localPosition.z), Time.deltaTime * 3);
				}
				if(prevGameState != 0){
					InvokeRepeating("steppesSound",0f, 0.5f);
				} 
				// Score grows by one point for each stretch of more than 3 units. At 0.2 units per
				// frame this is roughly one point every 15 to 16 frames.
				if(Mathf.Abs(transform.position.x - playerLastScoreCheckpointX)>3){
					globalScore = globalScore + 1;
					playerLastScoreCheckpointX = transform.position.x;
				}
				
				// hit was set by the linecasts of the previous frame, so death is handled one
				// frame after contact, and the character does not move on that frame.
				if(hit){
					if(!achievement5TGR){
						achievement5TGR = true;
						if(Social.localUser.authenticated)
							Social.ReportProgress(achievement5ID, 100.0f, OnUnlockAC);
					}
					anim.SetTrigger("Die");
					// Let's actually kick the bucket (for real this time).
					AdvertisementHandler.ShowAds();
					gameState = 2;
					if(soundOn)
						GetComponent<AudioSource>().PlayOneShot(hitSound);
				}
				else{
					ForceVec = transform.position;
					// grounded tests the ray down to the groundCheck child. hit tests the ray to
					// hitCheck against the same Ground layer, and spikes beneath the feet also
					// count as a hit.
					grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
					hit = Physics2D.Linecast(transform.position, hitCheck.position, 1 << LayerMask.NameToLayer("Ground"));
					if(Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Spikes")))
						hit = true;
					anim.SetBool("Grounded", grounded);
				

					if(!hardcoreMode){// jump shoud be triggered on every touch
						if((canTouch) & (Input.touchCount > 0)){
							// Touch positions are measured from the bottom of the screen, so only
							// touches below 85% of the height jump. For example, on a 1000-pixel
							// screen a touch must have y < 850.
							if((Input.GetTouch(0).position.y < (Screen.height - 0.15f*Screen.height)) & (grounded | doubleJump)){
								jump = true;
								// in case of double jump
								if(!grounded)
									doubleJump = false;

								anim.SetBool("JumpPressed", true);
								ForceVec.y += 0.4f;
								vertSpeed = .34f;
								// Clearing grounded makes the airborne branch below run in the
								// same frame, so the first frame of a jump rises by 0.4 + 0.34.
								grounded = false;
								canTouch = false;
							}
						}
					}
					// Hardcore mode allows jumps only from the ground, so doubleJump is never used
					// up here.
					if(hardcoreMode){
						if((canTouch) & (Input.touchCount > 0)){
							Touch fingerDown = Input.GetTouch(0);
							Vector2 touchPosition = fingerDown.position;
							if(touchPosition.y < Screen.height - 0.15f * Screen.height & grounded){
								jump = true;
								anim.SetBool("JumpPressed", true);
								ForceVec.y += 0.4f;
								vertSpeed = .34f;
								grounded = false;
							canTouch = false;
							}
						}

					}
					
					if(Input.touchCount == 0)
						canTouch = true;
						
					if(!grounded){
						ForceVec.y += vertSpeed;
						vertSpeed -= 0.016f;	
						landingSoundPlayed = false;
					}
					else{
						if(!landingSoundPlayed & soundOn){

							landingSoundPlayed = true;
							GetComponent<AudioSource>().PlayOneShot(landSound);
						}

						RaycastHit2D groundHit = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
						ForceVec.y = groundHit.point.y + 2.5f;
						vertSpeed = 0;

						doubleJump = true;
					}
					
					

					
					// Forward speed is a fixed 0.2 units per frame.
					ForceVec.x += 0.2f;
					transform.position = ForceVec;
				
				}
				//Check achievements
				if(globalScore>100 & !achievement1TGR){
					achievement1TGR = true;
					if(Social.localUser.authenticated)
						Social.ReportProgress(achievement1ID, 100.0f, OnUnlockAC);
				}
				if(globalScore>500 & !achievement2TGR){
					achievement2TGR = true;
					if(Social.localUser.authenticated)
						Social.ReportProgress(achievement2ID, 100.0f, OnUnlockAC);
				}
				if(globalScore>1500 & !achievement3TGR){
					achievement3TGR = true;
					if(Social.localUser.authenticated)
						Social.ReportProgress(achievement3ID, 100.0f, OnUnlockAC);
				}
				if(globalScore>3000 & !achievement4TGR){
					achievement4TGR = true;
					if(Social.localUser.authenticated)
						Social.ReportProgress(achievement4ID, 100.0f, OnUnlockAC);
				}
				
				//Check achievements - hardcore
				if(hardcoreMode){
					if(globalScore>100 & !achievement6TGR){
						achievement6TGR = true;
						if(Social.localUser.authenticated)
							Social.ReportProgress(achievement6ID, 100.0f, OnUnlockAC);
					}
					if(globalScore>500 & !achievement7TGR){
						achievement7TGR = true;
						if(Social.localUser.authenticated)
							Social.ReportProgress(achievement7ID, 100.0f, OnUnlockAC);
					}
					if(globalScore>1500 & !achievement8TGR){
						achievement8TGR = true;
						if(Social.localUser.authenticated)
							Social.ReportProgress(achievement8ID, 100.0f, OnUnlockAC);
					}
					if(globalScore>3000 & !achievement9TGR){
						achievement9TGR = true;
						if(Social.localUser.authenticated)
							Social.ReportProgress(achievement9ID, 100.0f, OnUnlockAC);
					}
				}
				//Check achievements - global
				if((totalDistance + globalScore)>1000 & !achievement10TGR){
					achievement10TGR = true;
					if(Social.localUser.authenticated)
						Social.ReportProgress(achievement10ID, 100.0f, OnUnlockAC);
				}
				if((totalDistance + globalScore)>15000 & !achievement11TGR){
					achievement11TGR = true;
					if(Social.localUser.authenticated)
						Social.ReportProgress(achievement11ID, 100.0f, OnUnlockAC);
				}
				if((totalDistance + globalScore)>42195 & !achievement12TGR){
					achievement12TGR = true;
					if(Social.localUser.authenticated)
						Social.ReportProgress(achievement12ID, 100.0f, OnUnlockAC);
				}
				if((totalDistance + globalScore)>300000 & !achievement13TGR){
					achievement13TGR = true;
					if(Social.localUser.authenticated)
						Social.ReportProgress(achievement13ID, 100.0f, OnUnlockAC);
				}

				prevGameState = 0;
				
				break;
			// Paused: nothing in this branch moves the character, and the animator is disabled so
			// the sprite freezes.
			case 1:
				anim.enabled = false;
				if(prevGameState != 1){
					CancelInvoke("steppesSound");
				}
				Vector3 pos2 = pauseMenuGO.transform.localPosition;
				if(Mathf.Abs(pos2.y - 0.3f)>0.01f){
					pauseMenuGO.transform.localPosition = Vector3.Lerp(pauseMenuGO.transform.localPosition, new Vector3(pauseMenuGO.transform.localPosition.x, 0.3f, pauseMenuGO.transform.localPosition.z), Time.deltaTime * 3);
				}
				
				prevGameState = 1;
				break;
			// Run over: the sprite is hidden and an amyDummy is created once at the character's
			// position. The save is delayed by 0.1 seconds.
			case 2:
				if(prevGameState != 2){
					CancelInvoke("steppesSound");
				}
				Vector3 pos = pauseMenuGO.transform.localPosition;
				if(Mathf.Abs(pos.y - 0.3f)>0.01f){
					pauseMenuGO.transform.localPosition = Vector3.Lerp(pauseMenuGO.transform.localPosition, new Vector3(pauseMenuGO.transform.localPosition.x, 0.3f, pauseMenuGO.transform.localPosition.z), Time.deltaTime * 3);
				}
				animSprite.renderer.enabled = false;
				if(!dummyDeployed){
					dummyDeployed = true;
					Instantiate(amyDummy, transform.position, transform.rotation);
				}
				
				ForceVec = transform.position;
				transform.position = ForceVec;
				if(!updateRecords){
					updateRecords = true;
					Invoke("updateScore", 0.1f);
				}
				
				prevGameState = 2;
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// A ground jump leaves doubleJump true, so the ground jump fires "Jump" and a mid-air jump
	/// fires "DoubleJump". An empty jumpClips array makes the index 0 and the access throws.
	/// </summary>
	void FixedUpdate () {

		if(jump)
		{
			if(doubleJump)
				anim.SetTrigger("Jump");
			else
				anim.SetTrigger("DoubleJump");
			if(soundOn)
				GetComponent<AudioSource>().PlayOneShot(jumpClips[Random.Range(0,jumpClips.Length)]);
			jump = false;
			anim.SetBool("JumpPressed", false);
		}
		
		
	}
	
	/// <summary>
	/// Plays only while grounded and while the audio source is idle, so footsteps do not overlap a
	/// jump, landing or hit sound.
	/// </summary>
	void steppesSound(){
		if(soundOn & !GetComponent<AudioSource>().isPlaying & grounded)
			GetComponent<AudioSource>().PlayOneShot(steppes[Random.Range(0,steppes.Length)]);
	}
	void OnGUI () {
	
	}

	void exitToMenu(){

		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Losing focus pauses only a running game; a finished run stays in state 2.
	/// </summary>
	void OnApplicationFocus(bool focus) {
		if(!focus){
			if(gameState == 0) gameState = 1;
		}
	}

	/// <summary>
	/// Normal and hardcore best scores are kept under separate keys, and "TotalScore" grows by
	/// every run. For example, a stored best of 250 and a run of 300 sets the best to 300 and adds
	/// 300 to the total.
	/// </summary>
	void updateScore(){
		if(!hardcoreMode)
			if(globalScore>PlayerPrefs.GetInt("Score"))
				PlayerPrefs.SetInt("Score", globalScore);
		if(hardcoreMode)
			if(globalScore>PlayerPrefs.GetInt("HardcoreScore"))
				PlayerPrefs.SetInt("HardcoreScore", globalScore);
		PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore") + globalScore));
	}



/// stuff for google play games

	void OnAuthCB(bool result) {
		Debug.Log("GPGUI: Got Login Response: "+result);
		Social.LoadAchievements(OnLoadAC);
		Social.LoadAchievementDescriptions(OnLoadACDesc);
	}

	public void OnLoadAC(IAchievement[] achievements) {
		Debug.Log ("GPGUI: Loaded Achievements: " + achievements.Length);
	}
	
	public void OnLoadACDesc(IAchievementDescription[] acDesc) {
		Debug.Log ("GPGUI: Loaded Achievement Description: " + acDesc.Length);
	}
	
	public void OnUnlockAC(bool result) {
		Debug.Log ("GPGUI: OnUnlockAC "+result);
	}
	
	public void OnSubmitScore(bool result){
		Debug.Log("GPGUI: OnSubmitScore: "+result);
	}
	
		   
}
