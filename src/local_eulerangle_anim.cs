using UnityEngine;

public class local_eulerangle_anim : MonoBehaviour {
	
	
	public float start_limit = 0;
	public float speed = 10;
	public float end_limit = 90;
	private float target_limit = 90;
	private bool moving_twds_end = true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Does not move while paused or during golden or auto shots.
		if (Time.timeScale < 0.05f || golden_effect_controller.is_golden_bullet || guided_golden_shot.is_auto_shot) {

			return;
		}

		// Heads for target_limit, and turns back to the other limit once it is reached.
		float lerp_value = Mathf.MoveTowardsAngle (transform.localEulerAngles.x, target_limit, speed*Time.deltaTime);

		if (lerp_value == target_limit) {
			assign_next_value ();
		}

		transform.localEulerAngles= Vector3.MoveTowards(transform.localEulerAngles,new Vector3(lerp_value,transform.localEulerAngles.y,transform.localEulerAngles.z ),speed*Time.deltaTime);

	}


	/// <summary>
	/// Switches target_limit between start_limit and end_limit.
	/// </summary>
	public void assign_next_value(){
	
		if(target_limit == end_limit){
		
			target_limit = start_limit;

		}else{
		
			target_limit = end_limit;

		}

	}
}
