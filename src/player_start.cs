/*
 * Declares fields only; no method reads or writes them.
 */
using UnityEngine;

public class player_start : MonoBehaviour {



	private int level_no;
	
	private array_start_pos start_positions_script;

	public Transform[] mission_start_transform;



}
