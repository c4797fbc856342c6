/*
 * Logs the current scene name, then starts loading the gameplay scene asynchronously.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	public virtual void Start () 
	{
		Debug.Log(Application.loadedLevelName);
		Application.LoadLevelAsync("GamePlayScene");
	}

	public virtual void Main () {
		
	}
}
