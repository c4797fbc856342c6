/*
 * Draws the game-over panel from OnGUI once Horse_Run.IsGameOver is set, showing time, faults and
 * cash read from static fields on Horse_Run. It freezes play through Time.timeScale. Its replay
 * and home buttons restore the time scale, clear the game-over flag and load another scene, after
 * which a full-screen loading texture is drawn. Everything is laid out on a 1024 by 768 design
 * grid that is scaled to the real screen.
 */
using UnityEngine;

[System.Serializable]
public class GameOver_Script : MonoBehaviour
{
	private float originalWidth = 1024;// set this to the width you used when designing your GUI
	private float originalHeight = 768;// set this to the height you used when designing your GUI
	/// <summary>
	/// Ratio of screen size to design size, rebuilt on each OnGUI call; z stays 1.
	/// </summary>
	private Vector3 scale;
	
	public GUISkin skin;
	public GUIStyle bestScoreLbl;
	public bool replay = false;
	public bool called_mainMenu = false;
	public bool called_Fb = false;

	public Texture LoadingTexture;
	public bool isTrueGUI = false;	
	
	public StartUpSoundController_Script startUpSoundController;
	public bool PauseGameplayMusic = false;
	public bool hzFlag = true;
	
	
	public virtual void  Start ()
	{
		isTrueGUI = false;
		PauseGameplayMusic = false;
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType (typeof(StartUpSoundController_Script));
	}

	public virtual void  Update ()
	{
	}

	public virtual void  OnGUI ()
	{
		// A little magic to maintain proportions of our text and buttons across mobile devices
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		
		// substitute matrix - only scale is altered from standard
		GUI.skin = skin;
		// Example: a 2048 by 1536 screen gives a scale of 2 by 2, so a Rect at 200,100 lands at
		// 400,200 pixels.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin.button.fontSize = 30;
		
		
		if (Horse_Run.IsGameOver) {
			// Set on every pass while the game is over so that gameplay stays frozen. Each exit
			// path sets it back to 1 before loading, because the time scale carries over into the
			// next scene.
			Time.timeScale = 0;
			
			GUI.Box (new Rect (200, 100, 550, 600), "");
			// Example: 3 minutes and 7 seconds show as 3:07.
			string timeString = string.Format ("{0:0}:{1:00}", Horse_Run .minutes , Horse_Run .seconds);
			
			GUI.Label (new Rect (scale.x + 570, scale.y + 285, 500, 90), "" + timeString);
			GUI.Label (new Rect (scale.x + 570, scale.y + 360, 500, 90), "" + Horse_Run.isFaultValue);
			
			
			GUI.Label (new Rect (scale.x + 570, scale.y + 430, 500, 90), "" + Horse_Run.currentCash);
			if (IsLevelCompleteTrigger.isLevelCompleteCollide) {
				
				GUI.Box (new Rect (650, 100, 330, 190), "", GUI.skin.GetStyle ("GO_Instruction"));
			}
			
			// Button clicks only set flags, and the checks below act on them in the same OnGUI
			// pass.
			if (GUI.Button (new Rect (260, 550, 210, 100), "", GUI.skin.GetStyle ("Replay"))) {
				replay = true;
			}
			
			if (GUI.Button (new Rect (470, 550, 210, 100), "", GUI.skin.GetStyle ("Home"))) {
				called_mainMenu = true;
			}
			
			if (replay) {
				
				
				if(PlayerPrefs.GetInt("IsMusicBtn") == 1)
					startUpSoundController.SendMessage ("playButtonSound");
				
				Time.timeScale = 1;
				Application.LoadLevel ("LoadingScene");
				replay = false;
				
				// Clearing the flag stops the panel from being drawn again on later GUI passes
				// before the load finishes.
				Horse_Run.IsGameOver = false;
				isTrueGUI = true;
			}
			
			if (called_mainMenu) {
				
				if(PlayerPrefs.GetInt("IsMusicBtn") == 1)
					startUpSoundController.SendMessage ("playButtonSound");
				
				Time.timeScale = 1;
				Application.LoadLevel ("MainMenu_3D_Scene");
				called_mainMenu = false;
				
				Horse_Run.IsGameOver = false;
				
				GameObject.Find ("unityads").SendMessage ("ShowAdWhenReady");
				isTrueGUI = true;
			}
			
			// PauseGameplayMusic is reset only in Start, so this component sends the pause message
			// once.
			if (!PauseGameplayMusic) {
				startUpSoundController.SendMessage ("pauseGamePlayBGMusic");
				PauseGameplayMusic = true;
			}
		}
		
		if (isTrueGUI) {
			
			// Covers the whole design area with the loading image after either button has been
			// used.
			GUI.DrawTexture (new Rect (0, 0, originalWidth, originalHeight), LoadingTexture);
			if (!Horse_Run.GameOverGUI)
				Horse_Run.GameOverGUI = true;
			
		}
		
		GUI.matrix = svMat; // restore matrix
		// while GUI.matrix is different from the standard, everything drawn is scaled accordingly
	}

	public virtual void  Main ()
	{
	}

}
