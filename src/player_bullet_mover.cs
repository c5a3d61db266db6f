using UnityEngine;

public class player_bullet_mover : MonoBehaviour {

	[HideInInspector]
	public Vector3 target;

	// Use this for initialization
	void Start () {
		
		// A zero target means none was set.
		if (target == Vector3.zero) {
			Destroy(gameObject);
		}
		
		// Bullets live at most 2 seconds.
		Destroy (gameObject,2);
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position == target) {
			Destroy(gameObject);
		}
		
		// Moves at 200 units per second.
		transform.position = Vector3.MoveTowards (transform.position, target, 200 * Time.deltaTime);
	}
	
	//kill enemy when hit;
	void OnTriggerEnter(Collider other){
		
		if(other.CompareTag("Enemy")){
			
			other.SendMessage("damage",2);
			
			Destroy(gameObject);
		}
	}
}
