/*
 * Tracks the outcome of one round and ends it once. player_dead and game_lost_called set a lost
 * result, game_win_called sets a won one, and each then calls call_game_end. That plays a win or
 * fail sound through the interactive_sound object and, 0.4 seconds later, sends game_is_ended with
 * the result to this object's components. level_no and waves_completed are static, so they persist
 * across scene loads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static int level_no;

	public static bool waves_completed = false;


	private int counter = 0;

	private int max_humvee;

	private int max_heli;


	[HideInInspector]
	public bool is_game_status;

	private bool game_end_called;

	private bool is_game_end;
	// Use this for initialization

	void Awake () {
	



	}


	void Start () {
	
		waves_completed = false;

		is_game_end = false;
		

	}


	public void call_game_end(){
	
		// Only the first call plays a sound and schedules the message. is_game_status is read
		// again when the delayed message fires, so a later win or loss call within 0.4 seconds
		// changes the result that is sent.
		if (!game_end_called) {

			game_end_called = true;

			Invoke("send_msg_for_game_end",0.4f);
			
			if(is_game_status){
			
				if(GameObject.FindGameObjectWithTag("interactive_sound")!=null){
				
					GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_mission_accomplished");
				}
			
			}else{
				if(GameObject.FindGameObjectWithTag("interactive_sound")!=null){
					
					GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_generic_mission_fail");
				}
			}

		}

	}

	public void send_msg_for_game_end(){
		
		gameObject.SendMessage("game_is_ended",is_game_status);
		
	}

	public void player_dead(){
	
		is_game_status = false;

		//when the player is dead the game is lost
		call_game_end ();
	}

	public void game_lost_called(){
		
		
		is_game_status = false;
		
		call_game_end ();
	}


	public void game_win_called(){
		
		is_game_status = true;
		
		call_game_end ();
	}


	public bool is_game_ended(){
	
		return game_end_called;

	}




}
