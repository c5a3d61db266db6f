/*
 * Flies an object in an arc from its start point to a landing transform, then sends reload_gun to
 * the gun and destroys itself. The target comes from class_of_trans on the humvee_end_pos object,
 * indexed by the id set through my_spawn_id, so that id must arrive before Start runs. Movement
 * pauses during golden or auto shots and while time is stopped.
 */
using UnityEngine;

public class throw_skeet : MonoBehaviour {

	private Vector3 startPos;
	[HideInInspector]
	public Vector3 target;
	private float inc = 0;
	public float height = 2;
	public float speed = 0.005f;
	private int counter = 0;
	private bool move  = false;

	private int spawn_id_is;
	// Use this for initialization
	void Start () {
	
		startPos = transform.position;
		target = GameObject.FindGameObjectWithTag("humvee_end_pos").GetComponent<class_of_trans>().trasn[spawn_id_is].transform.position;
		move  = true;
		
	}
	
	// Update is called once per frame
	void Update () {

		if (golden_effect_controller.is_golden_bullet || guided_golden_shot.is_auto_shot) {
			return;
		}


		if (Time.timeScale == 0)
			return;

		if(move){
			// inc grows per frame, not per second; the default 0.005 takes 200 frames.
			inc += speed;
			if (inc >= 1)
				inc = 1;
			Vector3 newPos = Vector3.Lerp(startPos, target, inc);
			// The sine adds the full height at the midpoint and none at either end.
			newPos.y += height * Mathf.Sin(inc * Mathf.PI);
			transform.position = newPos;
			counter++;
			// Distance is checked only every fifth frame.
			if (counter >= 5)
			{
				counter = 0;
				float dist = Vector3.Distance(this.transform.position, target);
				if (dist <= 0.1f)
				{
				    move = false;
					inc = 0;
					GameObject.FindGameObjectWithTag("gun").SendMessage("reload_gun");
					Destroy(this.gameObject);

					
				}
			}
		}
	}

	public void my_spawn_id(int id){
		
		spawn_id_is = id;
		
		
	}
}
