using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one level: places the player, syncs rider and horse animations, runs the tap-to-jump
/// motion, counts faults and cleared hurdles, and pays cash on completion.
/// </summary>
public class Horse_Run : MonoBehaviour {

	/// <summary>
	/// Reference resolution for OnGUI; all GUI rects are laid out in 1024x768 units and scaled to
	/// the real screen.
	/// </summary>
	private float originalWidth = 1024;
	private float originalHeight = 768;
	private Vector3 scale;


	public Transform archer;
	public string[] archerAnimations;
	private int currentAnimationID;
	private string currentAnimationName;
	private string previousAnimationName;

	public Transform horse;
	private int currentHorseAnimationID;
	private string currentHorseAnimationName;
	private string previousHorseAnimationName;
	public string[] horseAnimations;

	public bool newHorseAnimation;
	public GUISkin skin;
	/// <summary>
	/// Static, so it outlives this instance; Awake resets it so each scene load shows the
	/// instructions box again.
	/// </summary>
	public  static bool gameStart;
	
	

	public bool isJumpBtn;
	public bool isJump;
	public bool moveUp;
	public bool UpToDown;


	
	public bool horseRun;
	public bool horseJump;
	public bool horseWalk;
	
	public bool isJumpClick;
	public float starty;
	
	public bool collideANim;
	public bool LevelCOmplete;

	

	public bool isFaultCheck;
	/// <summary>
	/// Static so other scripts can read the fault count; Awake zeroes it on every load.
	/// </summary>
	public static int isFaultValue;

	public bool isHudelPassCheck;
	public int isHurdelPassValue;


	public GUITexture JumpTexture;
    public GUITexture JumpTexture_Clicker;

    public bool jumpBtn;
    public bool isJump2; 

	
	public bool hzFlag=true;
	public bool CBFlag=true;
	
	
	public float timer;                               
	public static int minutes;                        
	public static int seconds;                        

	
	public bool isCashCalling;
	public bool isLevelDone;
	public int oldcash;
	
	public static int currentCash;                    
	
	public GameObject Player;                          
	public GameObject Level1Position;                  
	public GameObject Level2Position;                  
	public GameObject Level3Position;                  
	public GameObject Level4Position;                  

	public GameObject Level1CompleteTrigger;           
	public GameObject Level2CompleteTrigger;           
	public GameObject Level3CompleteTrigger;           
	public GameObject Level4CompleteTrigger;           
	
	public static bool IsGameOver;                     
	public static bool IsCongrulations;                
	public static bool GameOverGUI;                    
	
	
	public static bool isLevel1;                       
	public static bool isLevel2;                       
	public static bool isLevel3;                       
	public static bool isLevel4;                       
	
	public StartUpSoundController_Script startUpSoundController;
	public bool isjumping;


	/// <summary>
	/// Resets per-run state here; statics would otherwise carry over from the previous play.
	/// </summary>
	public virtual void Awake()
	{
		gameStart=false;
		isJumpBtn = false;
		isJumpClick= false;
		collideANim = false;
		LevelCOmplete = false;
		isFaultCheck = false;
		isHudelPassCheck = false;
		isCashCalling = false;
		isLevelDone = false;
		isFaultValue = 0;
		isHurdelPassValue = 0;
		minutes = 0;
		seconds = 0;
		currentCash= 0;
		GameOverGUI=false;
		
		// Running total read once per load; GetCash adds to this copy and writes it back.
		oldcash = PlayerPrefs.GetInt ("totleCash");
	}
	
	
	// Use this for initialization
	public virtual void Start () 
	{
		
		// Flips the "adds" key on every start, so consecutive starts alternate between the two
		// branches.
		if(PlayerPrefs.GetInt("adds")==0)
		{
			if(CBFlag)
			{
			}
			PlayerPrefs.SetInt("adds",1);
		}
		else
		{
			if(hzFlag)
			{
			}
			PlayerPrefs.SetInt("adds",0);
		}

		//Level Position Condition
		if (isLevel1) 
		{
			Player.transform.position = Level1Position.transform.position;	   //Set Level Position
			// Exactly one complete trigger stays active so only the current level's finish line
			// fires.
			Level1CompleteTrigger.SetActive (true);							   //Enable Level Complete Trigger
			Level2CompleteTrigger.SetActive (false);						   //Disable Level Complete Trigger
			Level3CompleteTrigger.SetActive (false);						   //Disable Level Complete Trigger
			Level4CompleteTrigger.SetActive (false);						   //Disable Level Complete Trigger

		} 
		else if (isLevel2) 
		{
			Player.transform.position = Level2Position.transform.position;
			Level1CompleteTrigger.SetActive (false);
			Level2CompleteTrigger.SetActive (true);
			Level3CompleteTrigger.SetActive (false);
			Level4CompleteTrigger.SetActive (false);
			
		}
		else if (isLevel3) 
		{
			Player.transform.position = Level3Position.transform.position;
			Player.transform.rotation = Level3Position.transform.rotation;
			Level1CompleteTrigger.SetActive (false);
			Level2CompleteTrigger.SetActive (false);
			Level3CompleteTrigger.SetActive (true);
			Level4CompleteTrigger.SetActive (false);
			
		}
		
		else if (isLevel4) 
		{
			Player.transform.position = Level4Position.transform.position;
			Player.transform.rotation = Level4Position.transform.rotation;
			Level1CompleteTrigger.SetActive (false);
			Level2CompleteTrigger.SetActive (false);
			Level3CompleteTrigger.SetActive (false);
			Level4CompleteTrigger.SetActive (true);
			
		}
		
		currentAnimationID = 0;
		// horseAnimations and archerAnimations must each hold at least one entry, or indexing [0]
		// throws.
		currentAnimationName = GetAnimationName (archerAnimations [0]);
		previousAnimationName = currentAnimationName;
		archer.animation.Blend (currentAnimationName, 1);
		
		currentHorseAnimationID = 0;
		currentHorseAnimationName = horseAnimations [currentHorseAnimationID];
		previousHorseAnimationName = currentHorseAnimationName;
		horse.animation.Blend (currentHorseAnimationName, 1);
		
		archer.animation.Play("idleHorse");
		// Re-blends the idle horse clip after the rider is forced to idleHorse, so both start in
		// the idle pose.
		currentHorseAnimationName = horseAnimations [currentHorseAnimationID];
		horse.animation.Blend (currentHorseAnimationName, 1);
		
		
		// Parenting the rider to the spine bone makes it follow the horse's body through every
		// clip; the bone path must match the horse rig.
		archer.parent = horse.Find ("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");	  //Find the SPine of the horse to different Horse position
		archer.transform.localPosition = new Vector3(-.4f, 1.45f, 0);
		Vector3 euler = new Vector3(180, 90, 0);
		Quaternion rotation = archer.transform.localRotation;
		rotation.eulerAngles = euler;
		archer.transform.localRotation = rotation;
		// Ground height for the jump; DoJumpUp stops 3 units above it and DoJumpDown snaps back to
		// it.
		starty = horse.transform.position.y;

		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		startUpSoundController.SendMessage("setGamePlayBGMusic");
		
	}

	/// <summary>
	/// Sets jumpBtn when the point is inside the jump button; it never clears it, Update does that
	/// each frame.
	/// </summary>
	public virtual void MovementControl (Vector2 position) {
		if (JumpTexture.GetScreenRect().Contains(position))                 //Image contains click
				
				jumpBtn = true;                                
      
       
	}

	public virtual void FixedUpdate () 
	{
		if (isJumpClick)	
		{
			if (!PauseController_Script.paused && !IsGameOver && !IsCongrulations)     
			{
				// In FixedUpdate deltaTime is the fixed step, so the clock runs in game seconds.
				timer+=Time.deltaTime;
			}
		}
	}

	public virtual void Update () 
	{    
		if (isJumpClick)	
		{
			if (!PauseController_Script.paused && !IsGameOver && !IsCongrulations)   //Check Game Is Pause, Gameover and Congrulation
			{
                // Cleared every frame so the button counts as pressed only while a touch or the
                // left mouse button is on it.
                jumpBtn = false;

                for (int i = 0; i < Input.touchCount; ++i)                         //Tauch Count for Mobile
					MovementControl(Input.touches[i].position);
                if (Input.GetMouseButton(0))                                        //Mouse Position for PC
                    MovementControl(Input.mousePosition);
                if (jumpBtn)                                                          //Jump BUtton Is Press
                {
                    JumpTexture.enabled = false;                                    //Disable Jump Button Image
					JumpTexture_Clicker.enabled = true;                             //Enable Jump Button Clicker Image
                    // isJump2 stays true until the button is released, so holding it gives one
                    // jump; isJumpBtn is false until the horse lands.
                    if (!isJump2 && isJumpBtn)                                      //Check Jump Condition
                    {
						moveUp = true;                                              //enable Jump Up
						isJumpBtn = false;                                          //disable Jump Button
						isJump2 = true;                                             //Enable Is Jump State
                        newHorseAnimation = true;                                   //enable Horse Jump Animation
                        // Index 4 must be the horse jump clip in horseAnimations.
                        currentHorseAnimationID = 4;                                //Horse Jump Animation
                    }
                }
                else                                                            //Jump BUtton Is Not Press
                {
                       
					JumpTexture.enabled = true;                                 //Enable Jump Button Image
					JumpTexture_Clicker.enabled = false;                        //Disable Jump Button Clicker Image
                    isJump2 = false;                                            //Disable Is Jump State 
                }
			
                
                // The static flag stays set after a collision; collideANim makes the game-over
                // switch happen once. It comes before the animation switch below, which stops
                // running once IsGameOver is set, so the idle clip starts in this frame.
                if (IsGameOverTrigger.isHurdelCollide)                  //Check Collision With Hurdel Trigger
                {
                    if (!collideANim)                               
					{
						collideANim = true;                             //Handle Hurdel Collision Once
						newHorseAnimation = true;                       //Switch Horse To Idle Animation For GameOver
						// Index 0 is the clip used for game over.
						currentHorseAnimationID = 0;
						IsGameOver = true;
					}
                }

                if (newHorseAnimation)                                              //Horse Animation Is Allowed
                {
                    currentHorseAnimationName = horseAnimations[currentHorseAnimationID];       //Set New Animation Id
					bool isMainAnim = true;                                                     //Synchronize the Archer Animation To Horse Animation
					string archerAnimationName = "idleHorse";                                   //Archer Animation Matching The Horse Animation

					// horseIdleShoot is never blended on the horse itself (plain idle is), so the
					// plain idle is the one to fade out.
					if(previousHorseAnimationName == "horseIdleShoot")                          //Check Old Animation Is IdleShoot
						previousHorseAnimationName = "horseIdle";                               //Change Old Animation To Idle
					horse.animation.Blend(previousHorseAnimationName, 0);                       //Stop Old Horse Animation
					if(currentHorseAnimationName == "horseIdleShoot")                           //Start New Horse Idle Shoot Animation
					{
						horse.animation.Blend("horseIdle", 1);                                  //Horse Animation With Same Idle State
						isMainAnim = false;                                                     //Skip The Archer SYNK Animation
						archerAnimationName = "idleHorseBowShoot";
						archer.animation["idleHorseBowShoot"].time = 0;      
					}
					else         
					{
						horse.animation.Blend(currentHorseAnimationName, 1);                    //Horse Animation With New Animation State
						// Carries over playback phase so the new loop continues the stride rather
						// than restarting.
						horse.animation[currentHorseAnimationName].normalizedTime = horse.animation[previousHorseAnimationName].normalizedTime;  //Horse Animation With New Animation State
					}

					archer.animation.Blend(previousAnimationName, 0);                           //From Old Archer Animation To New Archer Animation
					switch (currentHorseAnimationName)
					{
					case "horseIdle":
						archerAnimationName = "idleHorse";
						break;
					case "horseIdleShake":
						archerAnimationName = "idleHorse";
						break;
					case "horseWalk":
						archerAnimationName = "walkHorse";
						horseWalk = true;
						horseRun = false;
						break;
					case "horseRun":
						archerAnimationName = "runHorse";
						horseRun = true;
						horseWalk = false;
						break;
					case "horseSpinRight":archerAnimationName = "spinRightHorse";break;
					case "horseSpinLeft":archerAnimationName = "spinLeftHorse";break;

					case "horseJump":
						// One-shot clips restart from zero instead of inheriting the previous
						// loop's phase.
						horse.animation[currentHorseAnimationName].normalizedTime = 0;          //Horse Animation Start Normally
						archerAnimationName = "jumpHorse";
						horseJump = true;
						break;
					case "horseTwoLegs":
						horse.animation[currentHorseAnimationName].normalizedTime = 0;          //Horse Animation Start Normally
						archerAnimationName = "archerHorseTwoLegs";
						break;

					case "horseGetOn":
						horse.animation[currentHorseAnimationName].normalizedTime = 0;          //Horse Animation Start Normally
						archerAnimationName = "archerHorseGetOn";
						break;

					case "horseGetOff":
						horse.animation[currentHorseAnimationName].normalizedTime = 0;          //Horse Animation Start Normally
						archerAnimationName = "archerHorseGetOff";
						break;

					default:break;
					}

					// Keeps the rider's clip phase equal to the horse's so the two stay in step.
					if (isMainAnim) archer.animation[archerAnimationName].normalizedTime = horse.animation[currentHorseAnimationName].normalizedTime;
			
					archer.animation.Blend(archerAnimationName , 1);
					previousAnimationName = archerAnimationName;
					previousHorseAnimationName = currentHorseAnimationName;
					
					// The coroutine clears horseJump right away, so it is started once per jump
					// clip.
					if(horseJump)                                                  //Coroutine For Horse Jump
                        StartCoroutine(DoWaitAfterJumpAnim());

					newHorseAnimation = false;
					
				}   

				if (moveUp)                                                                 //Jump Up
				{
					if(!isjumping)                                                          //Start Jump Sound
					{
						// IsMusicBtn gates only the effect sound; the running music is paused
						// regardless.
						if(PlayerPrefs.GetInt("IsMusicBtn") == 1)
							startUpSoundController.SendMessage("playJumpSound");       
						startUpSoundController.SendMessage ("setRunningMusicPause");
						isjumping = true;
					}                                               
					DoJumpUp ();                                                            //Jump Up
				}

				if (UpToDown)                                                               //Jump Down
				{
					DoJumpDown();
					// Cleared on every frame of the descent, so the jump sound can play again on
					// the next jump.
					isjumping = false;                                                      //End Jump 
				}

				if (Application.platform == RuntimePlatform.Android)                       //Android Back Button
				{
					if(Input.GetKey(KeyCode.Escape))                                        //Load Main Menu
						Application.LoadLevel("MainMenu_3D_Scene");
				}

                if (IsLevelCompleteTrigger.isLevelCompleteCollide)       //Check Collision With Level Complete Trigger
                {
                    if (!LevelCOmplete)                             
                    {
						LevelCOmplete = true;                            //Handle Level Complete Once
	                    // Cash is paid even when faults end the run as game over; only the unlock
	                    // needs zero faults.
	                    GetCash();                                       //Set Reward Cash According To Level
					    if (isFaultValue <= 0)                           //Congratulation Without Faults
					    {
						    IsCongrulations = true;
						    // Level 4 completion unlocks nothing.
						    if (isLevel1)
						    {
							    if (PlayerPrefs.GetInt ("car_1") == 0)      //Level One Unlock For Next Level
								    PlayerPrefs.SetInt ("car_1", 1);
						    }
						    else if (isLevel2)
						    {
							    if (PlayerPrefs.GetInt ("car_2") == 0)      //Level Two Unlock For Next Level
								    PlayerPrefs.SetInt ("car_2", 1);
						    }
						    else if (isLevel3)
						    {
							    if (PlayerPrefs.GetInt ("car_3") == 0)      //Level Three Unlock For Next Level
								    PlayerPrefs.SetInt ("car_3", 1);
						    }

					    }
					    else
						    IsGameOver =true;                               //Faults Is Greater Than 0 So Game Is Over
					}
                }

                if (IsFaultTrigger.isFaultCollide)                  //Check Collision With Fault Trigger
                {
                    // isFaultCheck stays set for 0.2 s, so one fault trigger cannot be counted
                    // twice.
                    if (!IsGameOver && !IsCongrulations && !isFaultCheck)
                    {
						IsFaultTrigger.isFaultCollide = false;          //Avoid Repitive Collision
						isFaultCheck = true;
						isFaultValue++;                                //Increment In Faults Value
						StartCoroutine(DoWaitAfterFault());            //To Avoid Increment of Two Times Fault at Same Position

					}
                }
                if (IsHurdelPassTrigger.isHurdelPassCollide)        //Check Collision With Hurdel Trigger Without Faults
                {
                    if (!isHudelPassCheck)
                    {
						IsHurdelPassTrigger.isHurdelPassCollide= false; //Avoid Repetive Collision
						isHudelPassCheck= true;
						isHurdelPassValue++;                            //Increment In Hurdel Pass Value
						StartCoroutine(DoWaitAfterHurdelPass());        //Confirm Hurdel Value To One Time During Collision
					}
                }

            }
            
        }
                
        // Runs even before the game starts, keeping the jump button hidden while paused or over.
        if (PauseController_Script.paused || IsGameOver)
        {
			JumpTexture.enabled = false;           
			JumpTexture_Clicker.enabled = false;
        }
    
	}
    
	public virtual void OnGUI () {
        
		scale.x = Screen.width / originalWidth; 
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; 
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

       
		// Sets the font on the current skin before swapping in the custom one.
		GUI.skin.button.fontSize = 30;
		GUI.skin = skin; 
		
		if (gameStart && !IsGameOver && !PauseController_Script.paused && !IsCongrulations)    //Check Game Is Not Pause,GameOver and Congratulations
		{
			// Example: timer 275.4 gives minutes 4 and seconds 35, shown as "4:35".
			minutes = Mathf.FloorToInt(timer / 60);                //Get Minutes Of Timer
			seconds = Mathf.FloorToInt(timer- minutes * 60);       //Get Seconds Of Timer
   
			string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);

			if (!GameOverGUI)
			{
				
				GUI.Label(new Rect(5,70,900,900),"Time:      "+niceTime);  //Display Completition Time
				// Hurdle totals are fixed per level: 20, 25, otherwise 15.
				if(isLevel3)
					GUI.Label(new Rect(5,123,900,900),"Hurdels: "+isHurdelPassValue+"/20");  //Display Hurdels values
				else if(isLevel4)
					GUI.Label(new Rect(5,123,900,900),"Hurdels: "+isHurdelPassValue+"/25");  //Display Hurdels values
				else
					GUI.Label(new Rect(5,123,900,900),"Hurdels: "+isHurdelPassValue+"/15");  //Display Hurdels values

				GUI.Label(new Rect(5,172,900,900),"Faults:    "+isFaultValue);                  //Display Faults
			}
		}

		if (!gameStart)
		{
            
            
            GUI.Box (new Rect(200,100,650,600), "",GUI.skin.GetStyle ("Instructions"));

		    // Adding scale to the x and y positions shifts the button by only about one unit; the
		    // matrix does the real scaling.
		    if (GUI.Button (new Rect (scale.x + 400, scale.y + 550, 220, 100), "", GUI.skin.GetStyle ("Play"))) {
		    
		        gameStart = true;
		        
			    isJumpBtn = true;                                     //Inable Jump Button
			    isJumpClick = true;                                   //Enable Jump Button Clicker
                newHorseAnimation = true;                             //Enable New Horse Animation
                // Index 3 must be the run clip; the same index is restored after each jump.
                currentHorseAnimationID = 3;
				if (PlayerPrefs.GetInt("IsMusicBtn") == 1)            //Check Music Status
					startUpSoundController.SendMessage("playButtonSound");
				startUpSoundController.SendMessage("setRunningMusic"); //Play RUnning Sound

		}
			

			
		}
		GUI.matrix = svMat; 
		
	}
    
	public virtual string GetAnimationName (string animationName) {
		
		return animationName;
		} 
    
	/// <summary>
	/// Clears horseJump first so Update does not start another wait; after 1 s switches the horse
	/// back to running.
	/// </summary>
	public virtual IEnumerator DoWaitAfterJumpAnim () {
		horseJump = false;

		yield return new WaitForSeconds(1f);
		
		newHorseAnimation = true;
		if (PlayerPrefs.GetInt("IsMusicBtn") == 1)
			startUpSoundController.SendMessage("playFallSound");
		startUpSoundController.SendMessage ("setRunningMusic");
		currentHorseAnimationID = 3;

	}

	public virtual IEnumerator DoWaitAfterFault () {
		
		
		
		yield return new WaitForSeconds(0.2f);
			isFaultCheck= false;
		
	}

	public virtual IEnumerator DoWaitAfterHurdelPass () {
		
		
		
		yield return new WaitForSeconds(0.2f);
		isHudelPassCheck = false;
		
	}

	public virtual void DoJumpUp()              //Horse Up Method
	{
		horse.transform.Translate (Vector3.up * 4 * Time.deltaTime);                //Horse Move Up Above To Initial Height. 
		// Climbs 4 units a second, so it reaches 3 units above ground in about 0.75 s.
		if (horse.transform.position.y >= starty + 3)                              //Move From the Level to The Height of 3
		{
			moveUp = false;                                                     //Up Is False
			UpToDown = true;                                                    //Down Is True
		}
	}

	public virtual void DoJumpDown()             //Horse Down Method
	{
		// Descends at 6 units a second; when it drops below ground it is snapped back, then
		// jumping is re-enabled.
		horse.transform.Translate (Vector3.down * 6 * Time.deltaTime);          //Horse Move Down To its Initial Height.
		if (horse.transform.position.y < starty)                                //When the Horse Y Position Is Less Than its Initial Position Height 
		{
			horse.transform.position = new Vector3(horse.transform.position.x, starty, horse.transform.position.z);   //Reset Horse Position
			UpToDown = false;                                
			isJumpClick = true;
			isJumpBtn = true;
   
			

		}
	}
	/// <summary>
	/// Pays by fault count and displayed time; each band tests the total time, so a faster finish
	/// never pays less.
	/// </summary>
	public virtual void GetCash()
	{
		if (IsLevelCompleteTrigger.isLevelCompleteCollide)  //Get Rewards When Level Is Completed
		{
			int totalSeconds = minutes * 60 + seconds;
			switch (isFaultValue)
			{

			case 0:
				// Example: 4:25 is past 4:20 and lands in the 950 band; 1:45 gets 1000.
				if (totalSeconds <= 4*60+20)
					currentCash = 1000;
				else if (totalSeconds <= 4*60+30)
					currentCash = 950;
				else if (totalSeconds <= 4*60+50)
					currentCash = 900;
				else if (totalSeconds < 5*60)
					currentCash = 850;
				else if (totalSeconds <= 5*60+30)
					currentCash = 800;
				else if (totalSeconds < 6*60)
					currentCash = 700;
				else 
					currentCash = 500;

				break;
				
			case 1:
				print ("case 1 minutes : secondes --" + minutes + ":" + seconds);
				if (totalSeconds <= 4*60+20)
					currentCash = 800;
				else if (totalSeconds <= 4*60+30)
					currentCash = 750;
				else if (totalSeconds <= 4*60+50)
					currentCash = 700;
				else if (totalSeconds < 5*60)
					currentCash = 650;
				else if (totalSeconds <= 5*60+30)
					currentCash = 600;
				else if (totalSeconds < 6*60)
					currentCash = 500;
				else 
					currentCash = 400;


				break;
				
			case 2:
				print ("case 2 minutes : secondes --" + minutes + ":" + seconds);
				if (totalSeconds <= 4*60+20)
					currentCash = 700;
				else if (totalSeconds <= 4*60+30)
					currentCash = 650;
				else if (totalSeconds <= 4*60+40)
					currentCash = 600;
				else if (totalSeconds < 5*60)
					currentCash = 550;
				else if (totalSeconds <= 5*60+30)
					currentCash = 500;
				else if (totalSeconds < 6*60)
					currentCash = 400;
				else 
					currentCash = 300;


				break;
				
			case 3:
				print ("case 3 minutes : secondes --" + minutes + ":" + seconds);
				// With three faults the first band ends at 3:20, not 4:20 as in the other cases.
				if (totalSeconds <= 3*60+20)
					currentCash = 600;
				else if (totalSeconds <= 4*60+30)
					currentCash = 550;
				else if (totalSeconds <= 4*60+40)
					currentCash = 500;
				else if (totalSeconds < 5*60)
					currentCash = 450;
				else if (totalSeconds <= 5*60+30)
					currentCash = 400;
				else if (totalSeconds < 6*60)
					currentCash = 300;
				else 
					currentCash = 200;

				break;
				
			default:
				print ("case default isFaultValue" + isFaultValue );
				if (totalSeconds <= 4*60+20)
					currentCash = 500;
				else if (totalSeconds <= 4*60+40)
					currentCash = 450;
				else if (totalSeconds <= 4*60+50)
					currentCash = 400;
				else if (totalSeconds < 5*60)
					currentCash = 350;
				else if (totalSeconds <= 5*60+30)
					currentCash = 300;
				else if (totalSeconds < 6*60)
					currentCash = 200;
				else 
					currentCash = 100;
				break;
			}
			// Adds to the total read in Awake; PlayerPrefs is updated immediately.
			oldcash += currentCash;
			PlayerPrefs.SetInt("totleCash",oldcash);
			
			print ("currentCash " + currentCash );
			print ("currentCash " + PlayerPrefs.GetInt("totleCash"));
			
		
			
		}
		else
			currentCash = 0;//If Level Is not Complete Then No Rewards will Count
		
		
	}

	public virtual void LevelComplete ()       //Level Complete Trigger
	{
		if (IsLevelCompleteTrigger.isLevelCompleteCollide)
		{
		
		}
	}
	
	
	public virtual void Main () {
		
	}
}
