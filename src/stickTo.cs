using UnityEngine;

[System.Serializable]
public class stickTo : MonoBehaviour {

	public Transform p;
	public bool disabled;
	
	private Vector3 resetPosition;
	
	// Use this for initialization
	public virtual void Start () {
		
		// While disabled, this local position is restored every frame. Otherwise the object
		// follows p in world space, so p must be set.
		resetPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(disabled){
			transform.localPosition = resetPosition;
			}else{
			  transform.position = p.position;
		}
	}
}
