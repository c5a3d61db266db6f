/*
 * Drives the game's main menu screen: Start seeds missing PlayerPrefs defaults, loads the mute
 * settings and unlock progress, and picks which panel opens first. The public methods are UI
 * button handlers that swap which panels are active. Settings live both in PlayerPrefs for
 * persistence and in static fields on GameManager1, and each toggle writes both. The chosen level
 * is handed on through the static GameManager.level_no before the weapon selection panel is shown.
 * Ad calls go by SendMessage to a tagged object looked up at Start, so they do nothing when that
 * object is absent.
 */
using UnityEngine; 
using UnityEngine.UI;
public class main_menu_1 : MonoBehaviour
{


		/// <summary>
		/// Multiplier in level_btn_pressed, where it is multiplied by zero and so leaves the level
		/// number as it is.
		/// </summary>
		public static int levels_in_mission = 30;

		public static int mission_no;

		/// <summary>
		/// Mute flags mirror the "Music" and "Sound" PlayerPrefs strings, where "yes" means muted.
		/// </summary>
		bool isMusicMute;
		bool isSoundMute;

		public GameObject level_selection_panel;               
		public GameObject setting_menu_panel;                  
		public GameObject main_menu_panel;                     
		public GameObject mission_selection_panel;
		public GameObject Weapon_Selection;
		public GameObject rate_us_panel;
		public GameObject adv_panel;
		public GameObject languages_panel;
		public GameObject share_panel;
		public GameObject header_panel;

		public GameObject store_panel;
		public GameObject store_panel_play;
		public GameObject nec_panel;


		/// <summary>
		/// Buttons of the sound and music option groups; the handlers paint every button white and
		/// the pressed one red to mark the current choice.
		/// </summary>
		public GameObject[] sound;
		public GameObject[] music;

		int level_no;                                          
		int levels_unlocked = 1;

		GameObject ads_obj;
		/// <summary>
		/// True only on the run that first creates the "first_time" key; it keeps the adv panel
		/// hidden on that launch.
		/// </summary>
		bool first_time;

		/// <summary>
		/// Toggle state for language_change; true means the next call passing true opens the
		/// languages panel.
		/// </summary>
		bool flag = true;
		public GameObject env_obj;

		public GameObject[] objs_to_disable;
		public GameObject[] lang_objs_to_disable;

		public GameObject main_position;
		public GameObject[] games_for_psotions;



		Vector3 pos_main;
		Vector3 pos_moving;
		public Animation anim;


    

		void  Awake ()
		{
	
		}

		
		void Start()
		{
				// Defaults are seeded before anything below reads PlayerPrefs, and the show_values
				// components are refreshed right after.
				this.set_player_prefs ();
				this.show_total_coins ();

			#region for first time playing the game
			if (!PlayerPrefs.HasKey ("first_time")) {
					
						PlayerPrefs.SetInt ("first_time", 1);
						main_menu_panel.SetActive (true);
						first_time = true;
				} else {
						
						main_menu_panel.SetActive (true);
				}
			#endregion

			#region MusicAndSOundSettings
			// Any stored value other than "yes", including a missing key, leaves the channel
			// unmuted.
			if (PlayerPrefs.GetString ("Music") == "yes") {
						
						isMusicMute = true;
				} else {
						
						isMusicMute = false;
				}
			if (PlayerPrefs.GetString ("Sound") == "yes") {
						
						isSoundMute = true;
				} else {
						
						isSoundMute = false;
				}
				// The sound scripts read the settings from GameManager1.
				GameManager1.isMusicMute = isMusicMute;
				GameManager1.isSoundMute = isSoundMute;
			#endregion

			#region levels_unlock
			// Ensures level 1 is recorded as unlocked on a first run, so the read below always
			// finds a value.
			if(!PlayerPrefs.HasKey("levels_unlocked"))
				{
					PlayerPrefs.SetInt("levels_unlocked",1);
				}
			levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
			#endregion

			#region make_weapon_selection
				// A static request opens the play store panel instead of the menu; clearing it
				// first makes it apply to one menu load only. Otherwise the adv panel pops up on
				// every launch but the first.
				if(GameManager1.make_weapon_selection)
				{
					GameManager1.make_weapon_selection = false;
					main_menu_panel.SetActive(false);
					store_panel_play.SetActive(true);
				}
				else if(!first_time)
				{
					adv_panel.SetActive(true);

				}
			#endregion


			#region ads_obj_finder
			// If no object carries the tag, ads_obj stays null and show_ads and show_ads_dev do
			// nothing.
			if(GameObject.FindGameObjectWithTag("ads_obj")!=null)
			{
				ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
			}
			
			#endregion
			

				#region env_selector
			if (env_obj != null) {
				env_obj.SetActive (true);
			} else {
				Debug.Log("main_menu env_obj is missing");
			}
			#endregion

				#region screen_settings
				// Keeps the screen from dimming while the menu is open and locks the display to
				// landscape.
				Screen.sleepTimeout = SleepTimeout.NeverSleep ;
				Screen.orientation = ScreenOrientation.LandscapeLeft;
			#endregion
		}


		public void play_btn_presssed()
		{
			main_menu_panel.SetActive (false);
			adv_panel.SetActive (false);
			// Closing the language panel also hides its extra objects so none stay on top of the
			// level selection.
			if (languages_panel.activeSelf) {
				languages_panel.SetActive (false);
				if(lang_objs_to_disable.Length>0)
				{
					foreach(GameObject i in lang_objs_to_disable)
					{
						i.SetActive (false);
					}
				}
			}
				level_selection_panel.SetActive (true);
				// With Unity's default SendMessage options, an error is logged if no component on
				// the main camera handles Click.
				Camera.main.SendMessage ("Click");

			if(objs_to_disable.Length>0)
			{
				foreach(GameObject i in objs_to_disable)
				{
					i.SetActive(false);
				}
			}
		}



		public void setting_btn_pressed()
		{
			// Dev ads show only when read_date.dev_release is set and "Playing_first_time" is 0;
			// set_player_prefs seeds that key to 1, and this class never sets it to 0.
			if(read_date.dev_release && PlayerPrefs.GetInt("Playing_first_time",0) == 0)
			{
				show_ads_dev();
			}
			main_menu_panel.SetActive (false);
			if (languages_panel.activeSelf) {
					languages_panel.SetActive (false);
					
				}
			setting_menu_panel.SetActive (true);
			Camera.main.SendMessage ("Click");

			if(objs_to_disable.Length>0)
			{
				foreach(GameObject i in objs_to_disable)
				{
					i.SetActive(false);
				}
			}
		}


		public void exit()
		{
			if(read_date.dev_release && PlayerPrefs.GetInt("Playing_first_time",0) == 0)
			{
				show_ads_dev();
			}
			// The rate prompt shows while "rate_us_pressed" is 0 or missing; once it is nonzero,
			// exit shows the share panel instead.
			if(PlayerPrefs.GetInt("rate_us_pressed",0) == 0)
			{
				this.rate_us_panel.SetActive(true);
			}
			else
			{
				share_panel.SetActive(true);
			}

			Camera.main.SendMessage ("Click");
		}



		public void rate_us_btn_pressed()
		{
			Application.OpenURL (links.rate_us_link);
			Camera.main.SendMessage ("Click");
		}
		public void more_game_pressed()
		{
			Application.OpenURL (links.more_games_link);
			Camera.main.SendMessage ("Click");
		}

		public void mission_btn_pressed(int mission_no1)
		{
		}
 
		public void back_of_mission_pressed()
		{
		}

		public void level_btn_pressed(int level_no_pressed)
		{
			if(read_date.dev_release && PlayerPrefs.GetInt("Playing_first_time",0) == 0)
			{
				show_ads_dev();
			}

			level_no = level_no_pressed;
			// Example: pressing level 5 gives 5 + 0 * 30 = 5, so the passed number goes through
			// unchanged.
			level_no = (level_no) + (0) * levels_in_mission;

			// The chosen level leaves this menu only through this static field.
			GameManager.level_no = level_no;
			level_selection_panel.SetActive (false);
			Weapon_Selection.SetActive(true);
			Camera.main.SendMessage ("Click");
		}

		public void back_of_level_selection_pressed()
		{
			level_selection_panel.SetActive (false);
			main_menu_panel.SetActive (true);
			Camera.main.SendMessage ("Click");
		}


	/// <summary>
	/// Turning music on clears the mute and stores "no"; the preference, the local flag and
	/// GameManager1 are all updated so they agree.
	/// </summary>
	public void music_clicked_on(GameObject button_clicked)
	{
		Camera.main.SendMessage ("Click");
		isMusicMute = false;
		PlayerPrefs.SetString ("Music", "no");
		GameManager1.isMusicMute = false;
		foreach(GameObject i in music)
		{
			i.GetComponent<Image>().color = Color.white;
		}
		button_clicked.GetComponent<Image>().color = Color.red;
	}
	
	public void music_clicked_off(GameObject button_clicked)
	{
		Camera.main.SendMessage ("Click");
		isMusicMute = true;
		PlayerPrefs.SetString ("Music","yes");
		GameManager1.isMusicMute = true;

		foreach(GameObject i in music)
		{
			i.GetComponent<Image>().color = Color.white;
		}
		button_clicked.GetComponent<Image>().color = Color.red;

	}
	
	
	/// <summary>
	/// Mutes sound and stores "yes"; sound_clicked_off is its unmuting counterpart.
	/// </summary>
	public void sound_clicked_On(GameObject sound_btnClicked)
	{
		Camera.main.SendMessage ("Click");
		isSoundMute = true;
		PlayerPrefs.SetString ("Sound", "yes");
		GameManager1.isSoundMute = true;

		foreach(GameObject i in sound)
		{
			i.GetComponent<Image>().color = Color.white;
		}
		sound_btnClicked.GetComponent<Image>().color = Color.red;
		
	}
	public void sound_clicked_off(GameObject sound_btnClicked)
	{
		Camera.main.SendMessage ("Click");
		isSoundMute = false;
		PlayerPrefs.SetString ("Sound","no");
		GameManager1.isSoundMute = false;

		foreach(GameObject i in sound)
		{
			i.GetComponent<Image>().color = Color.white;
		}
		sound_btnClicked.GetComponent<Image>().color = Color.red;
	}

		public void back_of_setting_pressed()
		{
			setting_menu_panel.SetActive (false);
			main_menu_panel.SetActive (true);
			Camera.main.SendMessage ("Click");
		}

			public void show_ads()
			{
				if(ads_obj!=null)
				{
					ads_obj.SendMessage("start_ad");
				}
			}

			public void show_ads_dev()
			{
				if(ads_obj!=null)
				{
					ads_obj.SendMessage("start_ad_dev");
				}
			}

		public void open_more_games1()
		{
			Application.OpenURL(links.more_games_link1);
		}



	/// <summary>
	/// Saves the chosen language id and pushes it to language_changer, then returns to the menu
	/// with the header shown.
	/// </summary>
	public void language_selection_panel( int lang_id)
		{
		PlayerPrefs.SetInt ("language_selected", lang_id);
				language_changer.language_number = lang_id;
				languages_panel.SetActive (false);

			if(lang_objs_to_disable.Length>0)
			{
				foreach(GameObject i in lang_objs_to_disable)
				{
					i.SetActive(false);
				}
			}

				header_panel.SetActive (true);
				main_menu_panel.SetActive (true);
		}

	public void language_change(bool tag)
	{
		// Example: flag starts true, so language_change(true) opens the panel and sets flag false;
		// a second call with true closes it and sets flag true again. A call with false while flag
		// is true also closes it.
		if (tag == flag) {
				
						languages_panel.SetActive (true);
						main_menu_panel.SetActive (true);
						flag = false;
				} else {
						languages_panel.SetActive (false);
						if(lang_objs_to_disable.Length>0)
						{
							foreach(GameObject i in lang_objs_to_disable)
							{
								i.SetActive(false);
							}
						}
						flag = true;
				}
	}

		public void share_game()
			{
				// Uses the first Share component found in the scene.
				Share share_class = FindObjectOfType(typeof(Share)) as Share;
	
				share_class.share_game();

				if(objs_to_disable.Length>0)
				{
					foreach(GameObject i in objs_to_disable)
					{
						i.SetActive(false);
					}
				}
			}

		public void close_main_menu_pressed()
		{
			
			if(read_date.dev_release && PlayerPrefs.GetInt("Playing_first_time",0) == 0)
			{
				show_ads_dev();
			}
			// Application.Quit has no effect when running in the editor.
			Application.Quit();
		}


	public void privacy_btn()
	{
		Application.OpenURL(links.privacy_link);
	}


	/// <summary>
	/// Each key is written only when missing, so repeat calls never overwrite saved progress, coins
	/// or counts; new players start with 10 coins and two each of air strikes and medic packs.
	/// </summary>
	public void set_player_prefs()
	{
		if(!PlayerPrefs.HasKey("stars_value1"))
		{

			PlayerPrefs.SetString("stars_value1","0000000000000000000000000000000000000000000000000000000000000" );

		}

		if(!PlayerPrefs.HasKey("stars_value2"))
		{
			
			PlayerPrefs.SetString("stars_value2","0000000000000000000000000000000000000000000000000000000000000" );
			
		}

		if(!PlayerPrefs.HasKey("stars_value3"))
		{
			
			PlayerPrefs.SetString("stars_value3","0000000000000000000000000000000000000000000000000000000000000" );
			
		}

		if(!PlayerPrefs.HasKey("total_coins"))
		{
			PlayerPrefs.SetInt("total_coins",10);
		}
		if(!PlayerPrefs.HasKey("air_strike_count"))
		{
			PlayerPrefs.SetInt("air_strike_count",2);
		}
		if(!PlayerPrefs.HasKey("medic_pack_count"))
		{
			PlayerPrefs.SetInt("medic_pack_count",2);
		}
		if(!PlayerPrefs.HasKey("armour_selected"))
		{
			PlayerPrefs.SetInt("armour_selected",-1);
		}
		if(!PlayerPrefs.HasKey("armour_equipped"))
		{
			PlayerPrefs.SetInt("armour_equipped",0);
		}
		if(!PlayerPrefs.HasKey("rate_us_propmt"))
		{
			PlayerPrefs.SetInt("rate_us_propmt",0);
		}
		if(!PlayerPrefs.HasKey("tutorial"))
		{
			PlayerPrefs.SetInt("tutorial",0);
		}
		if(!PlayerPrefs.HasKey("Playing_first_time"))
		{
			PlayerPrefs.SetInt("Playing_first_time",1);
		}

	}







	public void open_store_panel()
	{
		adv_panel.SetActive(false);
		store_panel.SetActive(true);
	}

	public void close_store_panel()
	{
		store_panel.SetActive(false);
	}


	public void remove_ads()
	{
		// Retries the tag lookup in case the ads object did not exist when Start ran.
		if(ads_obj == null)
		{
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		if(ads_obj!=null)
		{
			ads_obj.SendMessage("buy_remove_ads");
		}
	}



	public void open_nec_panel()
	{
		adv_panel.SetActive(false);
		nec_panel.SetActive(true);
	}

	public void fb()
	{
		Application.OpenURL(links.fb_link);
	}

	public void show_total_coins()
	{
		// Refreshes every show_values component in the scene by calling show on each.
		show_values[] values = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values i in values)
		{
			i.show();
		}
	}
	/// <summary>
	/// purchase_succeeded sends this to the menu's camera when coins are credited.
	/// </summary>
	public void coins_increased()
	{
		show_total_coins();
	}
	void Update()
	{

	}
}
