using UnityEngine;

public class destroy_after : MonoBehaviour {

	public int destroy_time = 2;

	// Use this for initialization
	void Start () {
	
		// Destroys the object destroy_time seconds after Start, in scaled time.
		Destroy (gameObject,destroy_time);

	}
	
}
