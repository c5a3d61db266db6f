/*
 * Plays each named clip once through this object's AudioSource unless GameManager1.isSoundMute is
 * set. The object must carry an AudioSource, and PlayOneShot lets overlapping sounds play
 * together.
 */
using UnityEngine;

public class sound_manager : MonoBehaviour {

	public AudioClip click, player_killed, mission_accomplished, generic_mission_fail, kill_them_all;

	public void Click(){
		play(click);
	}

	public void play_player_killed_sound(){
		play(player_killed);
	}

	public void play_mission_accomplished(){
		play(mission_accomplished);
	}

	public void play_generic_mission_fail(){
		play(generic_mission_fail);
	}

	public void play_kill_them_all(){
		play(kill_them_all);
	}

	void play(AudioClip clip){

		if(!GameManager1.isSoundMute){
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}
}
