/*
 * Draws the in-game pause button and the pause menu with IMGUI, scaled from a 1024×768 layout to
 * the current screen. The static paused flag picks the mode. While paused, time is frozen and the
 * Resume, Restart and Home buttons set request flags that are handled in the same OnGUI pass.
 * Otherwise, while Horse_Run reports a running game, a pause button and the HUD label textures are
 * shown. Sound changes are sent by SendMessage to the StartUpSoundController_Script found in
 * Start, and PauseGameplayMusic records whether gameplay music was paused, so each switch sends
 * its message only once.
 */
using UnityEngine;

[System.Serializable]
public class PauseController_Script : MonoBehaviour {
	private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    public GUISkin skin2;
    [System.NonSerialized]
    public static bool paused;
    public bool resumed;
    public bool restarted;
    public bool called_mainMenu;
    public Texture LoadingTexture;
    public bool isTrueGUI;
    public bool PauseGameplayMusic;
    
    public bool isSHowlabel;
    public GUITexture TimerLableTexture;
    public GUITexture HurdelLableTexture;
    public GUITexture FaultLableTexture;
    
    public bool hzFlag;

    public StartUpSoundController_Script startUpSoundController;
    /// <summary>
    /// The 1024 by 768 reference size set here is the space in which every Rect in OnGUI is laid
    /// out.
    /// </summary>
    public PauseController_Script() {
		originalWidth = 1024f;
        originalHeight = 768f;		
		hzFlag = true;
    }

    // Use this for initialization
    public virtual void Start () {
        // An instance must exist in the scene, because OnGUI sends messages to this reference
        // directly.
        startUpSoundController = (StartUpSoundController_Script) FindObjectOfType(typeof(StartUpSoundController_Script));
        isSHowlabel = false;
    }
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

    public virtual void OnGUI() {
        // For example, on a 2048×1536 screen scale is (2,2,1), so a Rect at (370,320) lands at
        // (740,640) in pixels.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        // The previous matrix is saved and restored at the end, so other OnGUI code is not drawn
        // with this scale.
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        GUI.skin.button.fontSize = 30;

        if (paused == true)
        {
            GUI.skin = skin; // Store your GUISkin to the variable
            // This is assigned on every GUI pass while paused, so time stays frozen until a
            // handler below sets it back to 1.
            Time.timeScale = 0; //stop all movements
            // When paused, display windows about pausing

             GUI.Box(new Rect(200, 100, 550, 600), ""); // area where buttons are located

            if (GUI.Button(new Rect(370, 320, 220, 100), "", GUI.skin.GetStyle("Resume"))) 
            {                
                resumed = true;
            }

            if (GUI.Button(new Rect(370, 520, 220, 100), "", GUI.skin.GetStyle("Restart"))) 
            {
                restarted = true;
            }

            if (GUI.Button(new Rect(370, 420, 220, 100), "", GUI.skin.GetStyle("Home")))
            {
				called_mainMenu = true;
            }
            // The request flags are checked right after the buttons, so a click is acted on in the
            // same OnGUI call, and each flag is cleared once used.
            if (resumed == true)
            {
                Time.timeScale = 1;
				isSHowlabel = false;
                // Resume restarts the running music only when IsMusicBtn is 1 but always sends the
                // button sound, whereas Restart and Home send the button sound only when
                // IsMusicBtn is 1.
                if(PlayerPrefs.GetInt("IsMusicBtn") == 1)
                    startUpSoundController.SendMessage("setRunningMusic");
                startUpSoundController.SendMessage("playButtonSound");
                resumed = false;
                paused = false;  
            }
            if (restarted == true)
            {
                Time.timeScale = 1;
                if(PlayerPrefs.GetInt("IsMusicBtn") == 1)
                    startUpSoundController.SendMessage("playButtonSound");
                restarted = false;
				Application.LoadLevel("LoadingScene");                
                paused = false;                 
				// isTrueGUI makes the loading texture below cover the screen while the new scene
				// loads.
				isTrueGUI = true;
            }
            if (called_mainMenu == true)
            {
                Time.timeScale = 1;
                if(PlayerPrefs.GetInt("IsMusicBtn") == 1)
                    startUpSoundController.SendMessage("playButtonSound");
                Application.LoadLevel("MainMenu_3D_Scene");                
                paused = false;
				isTrueGUI = true;
                
                // This needs a GameObject named unityads in the scene to receive ShowAdWhenReady.
                GameObject.Find("unityads").SendMessage("ShowAdWhenReady");
            }
        
            // and pause music
            if(PauseGameplayMusic == false)
            {
                startUpSoundController.SendMessage("pauseGamePlayBGMusic");
                PauseGameplayMusic = true;
            }

        }
        // Button for pausing the game
        // Shows only while the game is running        
        else if(Horse_Run.gameStart == true && Horse_Run.IsGameOver == false && Horse_Run.IsCongrulations == false && Horse_Run.GameOverGUI == false)
        {
            GUI.skin = skin2;
            // X is scale.x plus 954 in the reference layout; at scale 1 the 67-wide button spans
            // 955 to 1022, inside the 1024 width.
            if (GUI.Button(new Rect(scale.x+originalWidth-70, scale.y+68, 67, 75), ""))
            {
                paused = true;
                if(PlayerPrefs.GetInt("IsMusicBtn") == 1)
                    startUpSoundController.SendMessage("playButtonSound");
                startUpSoundController.SendMessage("setRunningMusicPause");
            }
            // isSHowlabel makes the labels be enabled only on the first running pass; Resume
            // resets it to false so they are shown again.
            if(isSHowlabel == false)
            {
                isSHowlabel = true;
                TimerLableTexture.enabled = true;
                HurdelLableTexture.enabled = true;
                FaultLableTexture.enabled = true;
            }
            
            if(PauseGameplayMusic == true)
            {
                startUpSoundController.SendMessage("setGamePlayBGMusic");
                PauseGameplayMusic = false;
            }
        }

        // This hides the labels whenever the game is paused or over, overriding any enable done
        // earlier in the same pass.
        if (paused == true || Horse_Run.IsGameOver == true || Horse_Run.IsCongrulations == true)
        {
            TimerLableTexture.enabled = false;
            HurdelLableTexture.enabled = false;
            FaultLableTexture.enabled = false;
        }

        if (isTrueGUI == true)
        {            
            GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), LoadingTexture);
            // Setting GameOverGUI stops the running branch, and with it the pause button, from
            // drawing while the loading screen shows.
            if(Horse_Run.GameOverGUI == false)
                Horse_Run.GameOverGUI = true;
        }
         GUI.matrix = svMat;

    }
}
