/*
 * When any collider enters, plays the fault sound at most once per trigger object, then after 0.2
 * seconds sets a static flag that Horse_Run reads, clears and counts as one fault.
 */
using UnityEngine;
using System.Collections;

public class IsFaultTrigger : MonoBehaviour {


	public static bool isFaultCollide;

	public StartUpSoundController_Script startUpSoundController;
	public bool isMusic;

	public virtual void Start () 
	{
		isFaultCollide = false;
		
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		isMusic = false;
		
	}
	
	public virtual void Update () 
	{

	}
    
	public virtual IEnumerator OnTriggerEnter(Collider other) 
	{
		if (!isMusic)
		{
			isMusic = true;
			if (PlayerPrefs.GetInt("IsMusicBtn") == 1)
				startUpSoundController.SendMessage ("playFaultSound");
		
		}
		// Returning IEnumerator makes Unity run OnTriggerEnter as a coroutine, which is what
		// allows this wait.
		yield return new WaitForSeconds(.2f); 
		isFaultCollide = true;

	}
    
	public virtual void Main () {
		
	}
}
