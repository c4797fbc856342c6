/*
 * Shows the level-complete screen once Horse_Run.IsCongrulations is set. While it is shown, game
 * time is frozen and a 1024x768 layout is drawn, scaled to the real screen, with the run time,
 * fault value and cash. Three buttons replay, go home or go to the next level. Each exit path
 * plays a click sound if music is on, restores time, loads a scene and switches to a full-screen
 * loading texture.
 */
using UnityEngine;

[System.Serializable]
public class Congrulation_Script : MonoBehaviour {
	
	public GUISkin skin;
	public GUIStyle bestScoreLbl;
	public bool replay;
	public bool called_mainMenu;
	public bool Called_NextLevel;
	public Texture LoadingTexture;
	public bool isTrueGUI;
	
	public StartUpSoundController_Script startUpSoundController;
	public bool PauseGameplayMusic;
	public bool hzFlag = true;
	
	//GUI CONTROLLS
	private float originalWidth = 1024; // define here the original resolution
	private float originalHeight = 768; // you can modify these values
	private Vector3 scale;
	
	
	
	// Use this for initialization
	void  Start (){
	
		isTrueGUI = false;
		PauseGameplayMusic = false;
		startUpSoundController = (StartUpSoundController_Script) GameObject.FindObjectOfType (typeof (StartUpSoundController_Script));	
		
	}
	
	// Update is called once per frame
	void  Update (){
	
		
	}
	
	
	void  OnGUI (){
	
		// Screen size over the design size gives the GUI scale; a 2048x1536 screen gives 2 and 2,
		// so every Rect below is laid out in 1024x768 units.
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		
		if(Horse_Run.IsCongrulations){
		
			// Each exit path sets this back to 1 before loading, so the next scene does not start
			// frozen.
			Time.timeScale = 0;
			GUI.Box(new Rect(200,100,550,600),"");
			// Minutes 2 and seconds 5 give "2:05".
			string timeStr =string.Format("{0:0}:{1:00}", Horse_Run.minutes, Horse_Run.seconds);
		
			GUI.Label (new Rect(scale.x+570, scale.y+285, 500, 90), ""+timeStr);
			GUI.Label (new Rect(scale.x+570, scale.y+360, 500, 90), ""+Horse_Run.isFaultValue);
			GUI.Label (new Rect(scale.x+570, scale.y+430, 500, 90), ""+Horse_Run.currentCash);
			
			
			if(GUI.Button (new Rect(230, 550, 170, 90), "",GUI.skin.GetStyle ("Replay"))){
				replay = true;
				
			}
			
			if(GUI.Button (new Rect(395, 550, 170, 90), "",GUI.skin.GetStyle ("Home"))){
				called_mainMenu = true;
				
			}
			
			if(GUI.Button (new Rect(560, 550, 170, 90),  "",GUI.skin.GetStyle ("Next"))){
				Called_NextLevel = true; 
				
			}
			
			// A button sets its flag in the same OnGUI pass that checks it, so a click acts at
			// once.
			if(replay){
				if(PlayerPrefs.GetInt("IsMusicBtn")==1){
					startUpSoundController.SendMessage("playButtonSound");
				}
				Time.timeScale = 1;
				Application.LoadLevel("LoadingScene");
				replay = false;
				Horse_Run.IsCongrulations = false;
				isTrueGUI = true;
				
			}
			
			if(called_mainMenu){
				if(PlayerPrefs.GetInt("IsMusicBtn")==1){
					startUpSoundController.SendMessage("playButtonSound");
				}
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu_3D_Scene");
				called_mainMenu = false;
				Horse_Run.IsCongrulations = false;
				GameObject.Find("unityads").SendMessage("ShowAdWhenReady");
				isTrueGUI = true;
			
			}
				if(Called_NextLevel){
					if(PlayerPrefs.GetInt("IsMusicBtn")==1){
						startUpSoundController.SendMessage("playButtonSound");
					}
					// Only the next level's flag is left true, so isLevel2 leads to isLevel3; with
					// isLevel4 or no flag set, LoadingScene reloads the same level.
					if(Horse_Run.isLevel1){
						Horse_Run.isLevel1 = false;
						Horse_Run.isLevel2 = true;
						Horse_Run.isLevel3 = false;
						Horse_Run.isLevel4 = false;
					}else if(Horse_Run.isLevel2){
						Horse_Run.isLevel1 = false;
						Horse_Run.isLevel2 = false;
						Horse_Run.isLevel3 = true;
						Horse_Run.isLevel4 = false;
					}else if(Horse_Run.isLevel3){
						Horse_Run.isLevel1 = false;
						Horse_Run.isLevel2 = false;
						Horse_Run.isLevel3 = false;
						Horse_Run.isLevel4 = true;
					}
					Time.timeScale = 1;
					Application.LoadLevel("LoadingScene");
					replay = false;
					Horse_Run.IsCongrulations = false;
					isTrueGUI = true;
					Called_NextLevel = false;
				}
			
		}
		
		
		// Once set, this draws the loading texture over the whole layout on every later pass and
		// raises Horse_Run.GameOverGUI.
		if(isTrueGUI){
			
			GUI.DrawTexture( new Rect(0, 0, originalWidth, originalHeight),LoadingTexture);
			
			if(!Horse_Run.GameOverGUI)
				Horse_Run.GameOverGUI = true;
				
		}
		// Restoring the saved matrix keeps this scale from reaching other GUI code.
		GUI.matrix = svMat; // restore matrix
	
	}
	
}
