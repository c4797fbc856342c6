/*
 * Marks a hurdle collision: on this object's first entry it pauses running music and, if music is
 * enabled, plays the collision sound; every entry sets the static flag that Horse_Run turns into
 * game over.
 */
using UnityEngine;

public class IsGameOverTrigger : MonoBehaviour {

	public  static bool isHurdelCollide; 
	public StartUpSoundController_Script startUpSoundController;
	public bool isMusic;

	public virtual void Start () 
	{
		isHurdelCollide = false;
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
			startUpSoundController.SendMessage ("setRunningMusicPause");
			if (PlayerPrefs.GetInt("IsMusicBtn") == 1)
				startUpSoundController.SendMessage ("playCollisionSound");
		
		}
		isHurdelCollide = true;
	}
    
	public virtual void Main () {
		
	}
}
