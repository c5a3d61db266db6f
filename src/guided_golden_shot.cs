/*
 * Aims and fires one automatic shot at the head-tagged object closest to the player's facing
 * direction. play_golden_shot hides objs_to_disable, picks the target and starts a timed
 * coroutine. The coroutine locks MouseLook and FPSController, turns the main camera to the target,
 * zooms if needed, restores the objects and sends shoot_pressed. The static is_auto_shot stays
 * true until 0.2 seconds after the shot, and movement scripts check it to hold still.
 */
using UnityEngine;
using System.Collections;

public class guided_golden_shot : MonoBehaviour {

	public static bool is_auto_shot = false;

	public GameObject[] objs_to_disable;

	private GameObject player;

	// Use this for initialization
	void Start () {
		
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void play_golden_shot(){

		disable_all ();

		GameObject obj_to_shot_on = obj_to_shot ();

		// With no head in the scene, the hidden objects come back and is_auto_shot is left
		// unchanged.
		if (obj_to_shot_on == null) {

			enable_all ();

			return;
		}


		is_auto_shot = true;
		
		StartCoroutine (play_the_auto_action(obj_to_shot_on));

	}


	IEnumerator play_the_auto_action (GameObject target_obj) {

		// The waits use scaled time and add up to about 0.6 seconds plus one frame before
		// is_auto_shot clears.
		yield return new WaitForSeconds (0.1f);

		MouseLook touch_script =  player.GetComponent<MouseLook>();


		FPSController fps_controller_script = player.GetComponent<FPSController>();

		touch_script.enabled = false;

		fps_controller_script.enabled = false;

		yield return null;

		Camera.main.transform.LookAt (target_obj.transform.position);

		yield return new WaitForSeconds (0.15f);
		
		// Zooms only when not already zoomed, so the shot always fires from the zoomed view.
		if (Gun.Zooming == false) {
			player.gameObject.SendMessage("zoom_pressed");

		}

		yield return new WaitForSeconds (0.15f);

		enable_all ();

		player.gameObject.SendMessage ("shoot_pressed");

		// Player input comes back immediately after the shot, while is_auto_shot stays set for
		// another 0.2 seconds.
		touch_script.enabled = true;

		fps_controller_script.enabled = true;

		yield return new WaitForSeconds (0.2f);

		is_auto_shot = false;

	}


	public GameObject obj_to_shot(){
	
		GameObject[] all_heads = GameObject.FindGameObjectsWithTag("head");

		if(all_heads.Length<=0){
		
			return null;

		}

		int index = 0;

		float lowest_angle = 50000;

		// Vector3.Angle returns at most 180, so the first head always beats the 50000 starting
		// value and replaces this initial index.
		int smallest_index = 1;

		foreach(GameObject i in all_heads){
		
			// Measures the angle between the player's forward direction and the direction to each
			// head, ignoring distance. On a tie, the earlier head is kept.
			float current_angle = Vector3.Angle( i.transform.position - player.transform.position , player.transform.forward );

			if( current_angle < lowest_angle){

				lowest_angle = current_angle;
				smallest_index = index;
			}

			index++;

		}

		return all_heads[smallest_index];

	}


	public void disable_all(){

		foreach(GameObject i in objs_to_disable){

			if(i != null){
			
				i.SetActive(false);

			}else{

				// Null entries are logged and skipped, so the others are still hidden.
				Debug.Log("guided_golden_shot Error : Obj not found");

			}

		}

	}


	public void enable_all(){
		
		
		foreach(GameObject i in objs_to_disable){
			
			if(i != null){
				
				i.SetActive(true);
				
			}else{
				
				Debug.Log("guided_golden_shot Error : Obj not found");
				
			}
			
		}
		
	}




}
