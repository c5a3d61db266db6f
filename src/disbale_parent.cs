using UnityEngine;

public class disbale_parent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Detaching keeps the world position and lets this object outlive its parent's
		// destruction.
		transform.parent = null;

	}
	

}
