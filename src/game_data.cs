/*
 * One static instance holds weapon values; ist_weapon_no lives in PlayerPrefs and reads 0 until it
 * is first set.
 */
using UnityEngine;

public class game_data {

	public static game_data Instance = new game_data();

	public int ist_clip_size;

	public int ist_damage;

	public int zoom;

	public int get_ist_weapon_no(){

		return PlayerPrefs.GetInt("ist_weapon_no");
	}

	public void set_ist_weapon_no(int weapon_no){

		PlayerPrefs.SetInt("ist_weapon_no", weapon_no);
	}
}
