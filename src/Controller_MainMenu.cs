using UnityEngine;
using System;

[System.Serializable]
public class Controller_MainMenu : MonoBehaviour {
	
	
    public Transform[] controlPath;
    public Transform[] controlPath2;
    public Transform[] controlPath3;
    public Transform[] controlPath4;
	public Transform character;
    
    float pathPosition = 0;
    RaycastHit hit;
    float speed = 0;
    float rayLength = 5;
    string characterDirection;
    Vector3 floorPosition; 
    float lookAheadAmount = .01f, ySpeed = 0.0f, gravity = 0.65f,jumpForce = .45f;
	uint jumpState = 0;
	
	
	private float originalWidth = 768; // define here the original resolution
	private float originalHeight = 1024; // you can modify these values
	private Vector3 scale;
	
	public GUITexture PushTexture,PushTexture_Clicker;
	public GUITexture EasyTexture,EasyTexture_Clicker;
	public GameObject obj;
	public bool  pushBtn;
	public bool  easyBtn;
	public bool  isPush;
	public bool  isEasy;
	public GUISkin skin;
	
	//path calculation
	public Vector3 coordinateOnPath;
	public Vector3 lookTarget; 
	//progress bar var
	public float progress;
	
	
	public Vector2 posProgressBarEmpty = new Vector2(20,576);
	
	public Vector2 posProgressBarFull = new Vector2(20,978.4f);
	public Vector2 size = new Vector2(36,400);
	
	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull;
	
	
	
	void OnDrawGizmos(){
		
		// Only the active level's path is drawn in the editor. With no level flag set, nothing is
		// drawn.
		if(Horse_Run.isLevel1){
			iTween.DrawPath(controlPath, Color.blue);
		}else if(Horse_Run.isLevel2){
			iTween.DrawPath(controlPath2, Color.blue);
		}else if(Horse_Run.isLevel3){
			iTween.DrawPath(controlPath3, Color.blue);
		}else if(Horse_Run.isLevel4){
			iTween.DrawPath(controlPath4, Color.blue);
		}

		
	}
   
   // Use this for initialization
	void Start () {
           
		// Layer 2 is Unity's Ignore Raycast layer, so the downward floor ray never hits the
		// horse's own parts.
		foreach(Transform t in character.transform){
			t.gameObject.layer = 2;
		}
		
		// Push only adds speed in [0.01, 0.024) and ease only removes it in (0.011, 0.025], each
		// by 0.0015.
		speed = 0.014f;
		progress = 0.4f;
		isPush = false;
		isEasy = false;
    
    }
	
	void OnGUI(){
	
		// This uses the same gate as Update, so the bar hides while paused, after a hurdle hit or
		// on the results screen.
		if(Horse_Run.gameStart && !IsGameOverTrigger.isHurdelCollide && !PauseController_Script.paused && !Horse_Run.IsCongrulations){
		
			
			scale.x = Screen.width/originalWidth; // calculate hor scale
			scale.y = Screen.height/originalHeight; // calculate vert scale
			scale.z = 1;
			Matrix4x4 svMat = GUI.matrix; // save current matrix
			
			// substitute matrix - only scale is altered from standard
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
			GUI.skin.button.fontSize = 30;
			GUI.skin = skin;
			GUI.DrawTexture(new Rect(posProgressBarEmpty.x, posProgressBarEmpty.y, size.x, size.y), progressBarEmpty);
			
		
			// The negative height draws upward from the bottom edge at y 978.4. A progress of 0.5
			// fills 200 of the 400 pixels.
			GUI.DrawTexture(new Rect(posProgressBarFull.x, posProgressBarFull.y, size.x, -size.y * Mathf.Clamp01(progress)), progressBarFull);
			
			GUI.matrix = svMat; 
		}
	}
	
	public void MovementControl(Vector2 position)
	{
		if(PushTexture.GetScreenRect().Contains(position)){
			pushBtn = true;
		}
		if(EasyTexture.GetScreenRect().Contains(position)){
			easyBtn = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Horse_Run.gameStart && !IsGameOverTrigger.isHurdelCollide && !PauseController_Script.paused && !Horse_Run.IsCongrulations){
			// The button flags are cleared every frame and rebuilt from the current touches and
			// mouse, so they are true only while held.
			pushBtn = false;
			easyBtn = false;
			for(int i=0;i<Input.touchCount;++i){
				MovementControl(Input.touches[i].position);
			}
			
			if(Input.GetMouseButton(0))
				MovementControl(Input.mousePosition);
			//touches
			if(pushBtn == true){
				PushTexture.enabled = false;
				PushTexture_Clicker.enabled = true;
				// isPush makes a held button count once. It resets only on a frame where the
				// button is not held.
				if(!isPush && speed >= 0.01f && speed < 0.024f){
					speed += 0.0015f;
					isPush = true;
					
					print ("speed"+speed);
				}
			}else{
				PushTexture.enabled = true;
				PushTexture_Clicker.enabled = false;
				isPush = false;
			}
			
			if(easyBtn == true){
				EasyTexture.enabled = false;
				EasyTexture_Clicker.enabled = true;
				if(!isEasy && speed > 0.011f && speed <= 0.025f){
					speed -=0.0015f;
					isEasy = true;
					
					print ("speed"+speed);
				}
			}else{
				EasyTexture.enabled = true;
				EasyTexture_Clicker.enabled = false;
				isEasy = false;
			}
		
        // The order matters: the path position advances, then the path and floor are sampled, then
        // the character is placed and the camera follows it.
        DetectKeys();
        FindFloorAndRotation();
        MoveCharacter(); 
        MoveCamera();
        
		}
		
		// All button textures are hidden while paused, at game over or on the results screen.
		if(PauseController_Script.paused || Horse_Run.IsGameOver || Horse_Run.IsCongrulations){
		
			PushTexture.enabled = false;
			PushTexture_Clicker.enabled = false;
			EasyTexture.enabled = false;
			EasyTexture_Clicker.enabled = false;
			
		}
   }
   //progress bar controll
	void LateUpdate(){
	// LateUpdate runs after Update, so the bar reads this frame's button flags and speed.
	progressBarControll();
	}
    public void DetectKeys(){
		print ("speed"+speed);
        characterDirection = "forward";
        // A full lap is 1.0, so at a speed of 0.02 one lap takes 50 seconds.
        pathPosition += Time.deltaTime * speed;  //we get the amount of movement on the path through this variable
      
    }
    //function which finds out on which path part of the floor the character stands
    public void FindFloorAndRotation(){
        // This wraps the position so the track loops. For example, 2.3 becomes 0.3.
        float pathPos = pathPosition % 1; //calculates the amount of pathPosition, if amount is larger than 1, then returns the remaining non-integer part of the number 
		if(Horse_Run.isLevel1){
			 coordinateOnPath = iTween.PointOnPath(controlPath,pathPos); //returns current coordinates of gameObject on the path with given position
			 if(characterDirection == "forward")
            lookTarget = iTween.PointOnPath(controlPath,pathPos + lookAheadAmount); //returns coordinates of a point next to coordinateOnPath, in which gameObject will be positioned
        	else
            lookTarget = iTween.PointOnPath(controlPath,pathPos - lookAheadAmount);
		
		}else if(Horse_Run.isLevel2){
		
			 coordinateOnPath = iTween.PointOnPath(controlPath2,pathPos); //returns current coordinates of gameObject on the path with given position
			 if(characterDirection == "forward")
            lookTarget = iTween.PointOnPath(controlPath2,pathPos + lookAheadAmount); //returns coordinates of a point next to coordinateOnPath, in which gameObject will be positioned
        	else
            lookTarget = iTween.PointOnPath(controlPath2,pathPos - lookAheadAmount);
		
		}else if(Horse_Run.isLevel3){
		
			 coordinateOnPath = iTween.PointOnPath(controlPath3,pathPos); //returns current coordinates of gameObject on the path with given position
			 if(characterDirection == "forward")
            lookTarget = iTween.PointOnPath(controlPath3,pathPos + lookAheadAmount); //returns coordinates of a point next to coordinateOnPath, in which gameObject will be positioned
        	else
            lookTarget = iTween.PointOnPath(controlPath3,pathPos - lookAheadAmount);
		
		}else if(Horse_Run.isLevel4){
		
			 coordinateOnPath = iTween.PointOnPath(controlPath4,pathPos); //returns current coordinates of gameObject on the path with given position
			 if(characterDirection == "forward")
            lookTarget = iTween.PointOnPath(controlPath4,pathPos + lookAheadAmount); //returns coordinates of a point next to coordinateOnPath, in which gameObject will be positioned
        	else
            lookTarget = iTween.PointOnPath(controlPath4,pathPos - lookAheadAmount);
		}
		
        // Only the yaw is kept after LookAt, so the horse never tilts on slopes.
        character.LookAt(lookTarget); // this line and the next line are responsible for orientation of the gameObject on the path.(rotation)
		float yRotation = character.eulerAngles.y;
		character.eulerAngles = new Vector3(0,yRotation,0);
		
					
        // This casts up to 5 units down from the path point. On a miss, floorPosition keeps its
        // last hit, or zero before any hit.
        if (Physics.Raycast (coordinateOnPath,-Vector3.up, out hit, rayLength))
        { //this method checks if there is any object under current positioning gameObject(world coordinates).
            Debug.DrawRay(coordinateOnPath, -Vector3.up * hit.distance);
            floorPosition = hit.point;
        }

       
        
    }
    
    //after finding the the points on path, method moves the gameObject on this point.
    public void MoveCharacter(){
        character.position = new Vector3(floorPosition.x,floorPosition.y -( 19.62792f),floorPosition.z);
        
     	if(character.position.y < floorPosition.y)
		{
            character.position = new Vector3(floorPosition.x,floorPosition.y,floorPosition.z);
        }
        
    }
	
	public void progressBarControll(){
		
		// Progress changes only while a button is held. For example, pushing at speed 0.0155 gives
		// 0.5 and easing at 0.0125 or below gives 0.2. With no button held, the bar keeps its
		// value.
		if(pushBtn){
			if(speed >= 0.022f){
				progress = 1;
			}else if(speed >= 0.0214f){
				progress = .9f;
			}else if(speed >= 0.020f){
				progress = .8f;
			}else if(speed >= 0.0185f){
				progress = .7f;
			}else if(speed >= 0.017f){
				progress = .6f;
			}else if(speed >= 0.0155f){
				progress = .5f;
			}else if(speed >= 0.014f){
				progress = .4f;
			}else if(speed >= 0.0125f){
				progress = .3f;
			}
			
		}
		
		if(easyBtn){
			if(speed <= 0.0125f){
				progress = .2f;
			}else if(speed <= 0.014f){
				progress = .3f;
			}else if(speed <= 0.0154f){
				progress = .4f;
			}else if(speed <= 0.017f){
				progress = .5f;
			}else if(speed <= 0.0185f){
				progress = .6f;
			}else if(speed <= 0.020f){
				progress = .7f;
			}else if(speed <= 0.0215f){
				progress = .8f;
			}else if(speed <= 0.023f){
				progress = .9f;
			}else if(speed <= 0.0245f){
				progress = 1;
			}
			
		}
		
	}
	
    public void MoveCamera(){

          iTween.MoveUpdate(Camera.main.gameObject,new Vector3(character.position.x,135.6801f,character.position.z -5),.9f);
		
    }
}
