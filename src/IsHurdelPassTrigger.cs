/*
 * Any entry sets a static flag that Horse_Run clears and counts as one hurdle passed.
 */
using UnityEngine;

public class IsHurdelPassTrigger : MonoBehaviour {

	public static bool isHurdelPassCollide;

	public virtual void Start () 
	{
		isHurdelPassCollide = false;
	}
	
	public virtual void Update () 
	{

	}
    
	public virtual void OnTriggerEnter(Collider other) {

		isHurdelPassCollide = true;

	}
    
	public virtual void Main () {
		
	}
}
