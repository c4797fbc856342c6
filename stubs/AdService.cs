// Stand-in for the ad service's receiver, the object named "unityads" that the race's screens ask
// for an ad: there is no ad service here, so it shows none and says so.
using UnityEngine;

public class AdService : MonoBehaviour
{
	public virtual void ShowAdWhenReady()
	{
		Debug.Log("ad: none (no ad service here)");
	}
}
