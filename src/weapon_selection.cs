/*
 * Runs a weapon selection screen. On enable it refreshes every show_values display and shows the
 * gun stored in game_data. The player can then switch guns, buy the current gun with coins kept in
 * PlayerPrefs, or leave toward loading or level selection. current_weapon is the shared index into
 * guns. charac_selec is found by tag in activate_weapon, so that call must come before the
 * handlers that message it.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_selection : MonoBehaviour {
	public static bool is_weapon_selection=false;
	int current_weapon;
	public GameObject button_roger,button_john;
	public GameObject[] guns;

	public GameObject[] obj_roger;
	public GameObject[] obj_john;
	public GameObject  loading_panel;
	public GameObject not_enough_coinobj;
	public  GameObject level_sel_panel,store_panel;
	public Sprite visible_layer_roger,visible_layer_john,dim_layer_roger,dim_layer_john;
	GameObject charac_selec;
	int total_weapons=2;

	void Awake(){

	}
	void OnEnable(){
		show_total_coins ();
		activate_weapon ();
		// This runs after activate_weapon, so only later calls such as next_weapon_btn_click see
		// the real gun count.
		total_weapons = guns.Length;
	}
	public void activate_weapon(){
		charac_selec = GameObject.FindGameObjectWithTag ("character_main_menu");
		int weapon_no = game_data.Instance.get_ist_weapon_no ();

		// The loop starts at 1 and only touches indexes from 1 up. A stored 0 becomes 1, and a
		// stored index past the end is reset to 1 with a log. With 4 guns and a stored 2, guns 1
		// and 3 are turned off and gun 2 is turned on.
		for(int i=1;i<guns.Length;i++) {
			if (weapon_no == 0) {
				guns[1].SetActive (true);
				weapon_no = 1;
			}
				if (i == weapon_no || weapon_no >= guns.Length) {
					if (weapon_no < guns.Length) {
						this.guns [weapon_no].SetActive (true);
						charac_selec.SendMessage ("make_character_on", weapon_no);
					} else {
						weapon_no = 1;
						this.guns[weapon_no].SetActive (true);
						charac_selec.SendMessage ("make_character_on", weapon_no);
						Debug.Log ("guns number is wrongly selected");
					}
				} else {
					guns [i].SetActive (false);
				}

		}

		// The resolved index is persisted. If the loop never ran, the raw stored number is kept.
		current_weapon = weapon_no;
		charac_selec.SendMessage ("make_character_on", current_weapon);
		PlayerPrefs.SetInt ("current_weapon", current_weapon); 
	}

	public void disable_all(){
		for (int i = 1; i < guns.Length; i++) {
			if(guns[i]!=null)
			guns [i].SetActive (false);
		}
	}

	public  void next_weapon_btn_click(int weapon_no){
		this.guns[current_weapon].SetActive (false);

		// Moving to a higher index highlights the john button and hides obj_roger. Otherwise the
		// roger side is highlighted and obj_john is hidden.
		if (current_weapon < weapon_no) {
			button_john.GetComponent<Image> ().sprite = visible_layer_john;
			button_roger.GetComponent<Image> ().sprite = dim_layer_roger;
			if (obj_roger.Length > 0) {
				foreach (GameObject i in obj_roger) {
					i.SetActive (false);
				}
			}
		}

		else {
			button_john.GetComponent<Image> ().sprite = dim_layer_john;
			button_roger.GetComponent<Image> ().sprite = visible_layer_roger;
			if (obj_john.Length > 0) {
				foreach (GameObject i in obj_john) {
					i.SetActive (false);
				}
			}
		}
			
			current_weapon = weapon_no;
		// Indexes at or past total_weapons wrap to 1, so with 4 guns, index 4 becomes 1.
		if (current_weapon >= total_weapons) {
			current_weapon = 1;
		}
			this.guns [current_weapon].SetActive (true);
			charac_selec.SendMessage ("make_character_on", current_weapon);
		  Camera.main.SendMessage("Click");
	}

	public void show_total_coins(){
		show_values[] values = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values i in values){
			i.show ();
		}
	}

	public void buy_weapon(Text coins_req){

		int coins=PlayerPrefs.GetInt ("total_coins",0);
	// The label must hold an integer, or int.Parse throws before anything changes.
	int coin_req=int.Parse(coins_req.text);
		if (coins >= coin_req) {
			
			// After the unlock flag is saved, activate_weapon reloads from game_data so the
			// display matches the purchase.
			PlayerPrefs.SetInt ("weapons_unlocked_" + current_weapon, 1);
			PlayerPrefs.SetInt ("current_weapon", current_weapon);
			game_data.Instance.set_ist_weapon_no (current_weapon);
			disable_all ();
			activate_weapon();
			coins = coins - coin_req;
			PlayerPrefs.SetInt ("total_coins", coins);
			show_total_coins ();
		} else {
			charac_selec.SendMessage ("off_all_characters");
			if(not_enough_coinobj!=null)
			not_enough_coinobj.SetActive (true);
		}
		Camera.main.SendMessage("Click");
	}

	public  void set_game_data_values(){
		game_data.Instance.set_ist_weapon_no (current_weapon);
		// Stats are read per index from PlayerPrefs keys, and a missing key yields 0.
		game_data.Instance.ist_clip_size=PlayerPrefs.GetInt("weapon_" + current_weapon + "_clipsize");
		game_data.Instance.ist_damage=PlayerPrefs.GetInt("weapon_" + current_weapon + "_damage");
		game_data.Instance.zoom=PlayerPrefs. GetInt("weapon_" + current_weapon + "_stability");
	}


	public void next_pressed(){
		set_game_data_values ();
		charac_selec.SendMessage ("off_all_characters");
		gameObject.SetActive (false);
		loading_panel.SetActive (true);
		loading_panel.SendMessage ("start_loading","1");
		Camera.main.SendMessage("Click");
	}

	public void back_pressed(){
	
		gameObject.SetActive (false);
		level_sel_panel.SetActive (true);
		charac_selec.SendMessage ("off_all_characters");
		Camera.main.SendMessage("Click");
	}

	public void rate_us_pressed(){
		Application.OpenURL (links.rate_us_link);
		Camera.main.SendMessage("Click");
	}

	public void make_character_enable(){
		charac_selec.SendMessage ("make_character_on", current_weapon);
	}

}
