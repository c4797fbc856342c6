/*
 * On first entry plays the button sound if music is enabled and pauses running music; every entry
 * sets the static flag Horse_Run uses to pay cash and finish the level.
 */
using UnityEngine;

public class IsLevelCompleteTrigger : MonoBehaviour {

	public static bool isLevelCompleteCollide;
	
	public bool iscallingMethod;
	public StartUpSoundController_Script startUpSoundController;
	public bool isMusic;

	public virtual void Start () 
	{
		// Static fields keep their value across scene loads, so Start resets the flag for each new
		// race.
		isLevelCompleteCollide = false;
		iscallingMethod = false;
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		isMusic = false;
	}
	
	public virtual void Update () 
	{
	}
    
	public virtual void OnTriggerEnter(Collider other) {
		if (!isMusic)
		{
			isMusic = true;
			if (PlayerPrefs.GetInt("IsMusicBtn") == 1)
				startUpSoundController.SendMessage ("playButtonSound");
			startUpSoundController.SendMessage ("setRunningMusicPause");
		}
		isLevelCompleteCollide = true;

	}
    
	public virtual void Main () {
		
	}
}
