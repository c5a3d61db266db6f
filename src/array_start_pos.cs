/*
 * Holds per-level settings filled in from the Unity inspector, and at Start moves the object
 * tagged Player onto the configured start transform.
 */
using UnityEngine;

public class array_start_pos : MonoBehaviour {


	public bool is_skeet_level;
	public Transform[] array_enemy_pos;
	public int[] level_elements;
	public Transform player_start_pos;
	public bool should_not_fog;
	public int require_score;
	public int more_than_rings;
	public int total_bullets;
	public int save_bullets;
	public float total_time;
	public float star_time;
	public int more_than_value;
	public float more_than_health_value;
	
	//Camera Configurable Properties//////////////////////////////
	public Vector3 rot_x_limits = new Vector3(-360f, 360f);
	//////////////////////////////////////////////////////////////

	// Use this for initialization
	void Awake () {

	}
	
	void Start () {

		GameObject to = GameObject.FindGameObjectWithTag("Player");
		// If no active object carries the Player tag, the lookup returns null and this line
		// throws.
		to.transform.position = player_start_pos.position;
	}
}
