/*
 * Sets up and starts a level. Awake fixes the level number, spawns that level's environment and
 * the player prefab for the chosen weapon. OnEnable then pauses time and Start fills the mission
 * panel. start_the_game, called once, resumes time, shows start_objs, hides the panel and disables
 * this component. make_enemies runs two seconds later and spawns enemies from the environment's
 * array_start_pos data.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_starter : MonoBehaviour {

	private bool is_game_started;

	public bool play_it_is;

	public GUISkin skin;
	
	public GameObject[] prefabs_enemy_objs;
	
	public GameObject[] env_array;
	
	public Transform[] env_array_pos;
	
	public GameObject add_bullets;


	private int level_no;
	
	private InGameGUI gui_script;

	private bool once_called = false;
	private array_start_pos pos_script;
	
	//one for level no and alert message
	public Text level_show_text;

	public GameObject start_panel;

	public GameObject[] start_objs;

	public Text require_score_text;

	public Text save_bullets_text;

	public Text more_then_rings_text;

	public Text more_then_ring_no_text;

	public Text remaining_time;

	private GameObject ads_obj;

	public GameObject[] players;

	private float native_width = 1280;
	
	private float native_height = 800;

	// Use this for initialization
	void Awake () {

		// When play_it_is is set, nothing is spawned and the level_no field stays 0, which Start
		// then shows in level_show_text.
		if (play_it_is) {

			return;

		}


		level_no = GameManager.level_no;
		
		// Level 0 is read as unset and becomes 1. Levels past the end of env_array also fall back
		// to 1.
		if(level_no==0){
			level_no = 1;
			GameManager.level_no = level_no;
		}
		
		if(level_no >= env_array.Length){
			Debug.Log ("level number is greater than what we have made");
			level_no = 1;
			GameManager.level_no = level_no;
		}
		
		GameManager.level_no = level_no;
		
		
		if(env_array[level_no]!=null){
			
			
			// env_array_pos is indexed in parallel with env_array, so both need an entry for the
			// level.
			GameObject playable_env = 	Instantiate (env_array[level_no],env_array_pos[level_no].position,env_array_pos[level_no].rotation) as GameObject;
			
			pos_script = playable_env.GetComponent<array_start_pos>();
			
		}

		int weapon_no = game_data.Instance.get_ist_weapon_no();

		Instantiate (players[weapon_no]);

	}

	void OnEnable(){


		// Unity runs OnEnable before Start, so gui_script is ready there. is_game_started stops a
		// later re-enable from pausing time again.
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

		gui_script.Mode = -1;


		


		if(!is_game_started){

			is_game_started = true;

		
			Time.timeScale = 0f;
		}

	}

	// Use this for initialization
	void Start () {

		if(GameObject.FindGameObjectWithTag("ads_obj")!=null){
		
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		
		}


		gui_script.Mode = -1;

		foreach(GameObject i in start_objs){

			if(i!=null){
			
				i.SetActive(false);


			}


		}

		level_show_text.text = level_no.ToString ();

		set_mission_desc_values ();

		
		
		
		if(GameObject.FindGameObjectWithTag("interactive_sound")!=null){
			
			int rand_i =  Random.Range(0,2);
			
			// Range(0, 2) yields 0 or 1, so the line plays about half the time, and always on
			// level 1.
			if(rand_i==0 || level_no == 1){
			
				GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_kill_them_all");
			
			}
			
		}


		if(read_date.dev_release && !once_called){

			// GetInt returns 0 for a missing key, so a fresh install counts as a first play.
			if(PlayerPrefs.GetInt("Playing_first_time",0) == 0){
			
				show_ads_dev();

			}

		}

	}

	public void show_ads_dev(){
	
		if(ads_obj!=null){
		
			ads_obj.SendMessage("start_ad_dev");

		}

	}
	
	// Update is called once per frame
	void Update () {


	}


	public void start_the_game(){

		// Makes the method one-shot, so repeated button presses cannot schedule make_enemies
		// twice.
		if (once_called) {

			return;

		}

		once_called = true ;

		Time.timeScale = 1f;

		gui_script.Mode = 0;

		if (GameObject.FindGameObjectWithTag ("tut_manager")) {

			GameObject.FindGameObjectWithTag ("tut_manager").SendMessage ("custom_start");

		}


		// Disabling this component at the end stops neither this coroutine nor the pending
		// make_enemies Invoke.
		StartCoroutine (gui_script.permit_to_fire ());

		foreach(GameObject i in start_objs){
			if(i!=null){
			
				i.SetActive(true);
				
			}
			
		}

		start_panel.SetActive (false);

		Invoke ("make_enemies",2f);

		this.enabled = false;

	}

	public void set_mission_desc_values(){

		if(pos_script==null){
			return;
		}

		// more_than_health_value is shown as a percentage.
		require_score_text.text = pos_script.more_than_health_value.ToString()+" %";

		remaining_time.text = pos_script.star_time.ToString()+" s";


	}


	public void make_enemies(){
		
		if(env_array[level_no]!=null){
			
			
			pos_script = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos>();
			
			int array_counter = 0;
			
			// Each entry is a prefab index. array_counter advances only for valid entries, so
			// out-of-range entries use no spawn position. For example, {0, 5, 0} with two prefabs
			// spawns prefab 0 at positions 0 and 1.
			foreach(int i in pos_script.level_elements ){
				
				if(i>=0 && i<prefabs_enemy_objs.Length){
					GameObject created_enemy  = Instantiate(prefabs_enemy_objs[i],pos_script.array_enemy_pos[array_counter].position,Quaternion.Euler(90,0,0)) as GameObject;

					// Objects from prefab 0 receive their position index through my_spawn_id.
					if(i==0){
					
						created_enemy.SendMessage("my_spawn_id",array_counter);
					
					}
					array_counter++;
				}
			}
			
			
			
		}
		
		
	}
}
