// The start: builds the menu (scene 0) and the game scene (scene 1) in code, as the engine's scene
// files would, with blank placeholders for the art, then passes a user's taps on, one command a line.
using System;
using System.Globalization;
using System.Reflection;
using Invector.CharacterController.Actions;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program {

	/// <summary>
	/// Reads until standard input ends, where ReadLine gives null; start runs first so that a scene
	/// exists before any command.
	/// </summary>
	public static void Main(){
		start();
		string line;
		while((line = Console.ReadLine()) != null){
			run(line);
		}
	}

	/// <summary>
	/// Scenes are registered first because LoadLevel only records the index for the end of a frame.
	/// Engine.run(0.05f) runs three frames: 0.05 × 60 − 0.001 ≈ 2.999, so i takes 0, 1 and 2. The
	/// first frame ends by building scene 0 and waking its active scripts. The second runs their
	/// Start and Update.
	/// </summary>
	public static void start(){
		Engine.scenes[0] = menu_scene;
		Engine.scenes[1] = game_scene;
		Application.LoadLevel(0);
		Engine.run(0.05f);
	}

	// OBJECT METHOD [ARG] | OBJECT | wait SECONDS | trigger OBJECT OTHER | collide OBJECT OTHER | show
	public static void run(string line){
		// The line splits into at most three parts, so the third keeps its spaces: "ingamegui
		// add_score 5" gives ingamegui, add_score and 5.
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0){
			return;
		}
		Console.WriteLine("> " + line.Trim());
		if(words[0] == "wait"){
			// Parsing uses the invariant culture, so a decimal point works in any locale. "wait 1"
			// runs 60 frames, and "wait 0" still runs one.
			Engine.run(float.Parse(words[1], CultureInfo.InvariantCulture));
			return;
		}
		if(words[0] == "show"){
			show();
			return;
		}
		// Contact commands name the receiver second; all other commands name their object first.
		bool contact = words[0] == "trigger" || words[0] == "collide";
		GameObject target = find(words[contact ? 1 : 0]);
		if(target == null){
			return;
		}
		if(contact){
			GameObject other = find(words[2]);
			if(other == null){
				return;
			}
			if(words[0] == "trigger"){
				// The receiver gets the other object's Collider; DontRequireReceiver keeps a
				// missing handler from being logged.
				target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			}else{
				target.SendMessage("OnCollisionEnter", new Collision(other), SendMessageOptions.DontRequireReceiver);
			}
		}else if(words.Length == 1){
			// A bare object name presses that object's Button by invoking its onClick listeners.
			target.GetComponent<Button>().onClick.Invoke();
		}else{
			// This SendMessage overload requires a receiver, so a method that no script on the
			// object has is logged as an error.
			target.SendMessage(words[1], argument(target, words[1], words.Length > 2 ? words[2] : null));
		}
		// One 1/60 s frame follows each click, message or contact, so Update, coroutines, Invoke,
		// Destroy and any LoadLevel the command set off get their turn; wait runs its own frames
		// and show runs none.
		Engine.step(1 / 60f);
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so hidden panels and anything under the prefabs
	/// holder are reported as missing.
	/// </summary>
	static GameObject find(string name){
		GameObject found = GameObject.Find(name);
		if(found == null){
			Console.WriteLine("no active object " + name);
		}
		return found;
	}

	// The argument as the handler takes it: a number, true/false, a text, an object or its component.
	static object argument(GameObject target, string method, string arg){
		// With no argument, SendMessage gets null, which Engine.call turns into the default for a
		// value-type parameter, e.g. 0 for an int.
		if(arg == null){
			return null;
		}
		foreach(MonoBehaviour script in Object.FindObjectsOfType(typeof(MonoBehaviour))){
			MethodInfo handler = Engine.method(script.GetType(), method, 1);
			// Only scripts on the target count; the first one in component order with a
			// one-parameter method of that name, public or not, fixes the type.
			if(script.gameObject != target || handler == null){
				continue;
			}
			Type type = handler.GetParameters()[0].ParameterType;
			// Object and component parameters take the text as the name of another active object.
			if(type == typeof(GameObject)){
				return GameObject.Find(arg);
			}
			if(typeof(Component).IsAssignableFrom(type)){
				return GameObject.Find(arg).GetComponent(type);
			}
			// "5" becomes 5 for an int and "true" becomes true for a bool, while a string
			// parameter gets the text unchanged; text that doesn't fit the type throws out of run.
			return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}
		// No script on the target takes one argument under that name, so the raw text is sent.
		return arg;
	}

	/// <summary>
	/// Prints one line per Transform of an active object, in creation order: its path of names from
	/// the root, plus the text of any Text on it, e.g. "ingamegui/score: 0".
	/// </summary>
	static void show(){
		foreach(Transform t in Object.FindObjectsOfType(typeof(Transform))){
			string path = t.gameObject.name;
			for(Transform p = t.parent; p != null; p = p.parent){
				path = p.gameObject.name + "/" + path;
			}
			Text label = t.GetComponent<Text>();
			Console.WriteLine(path + (label == null ? "" : ": " + label.text));
		}
	}

	/// <summary>
	/// The builders run while Engine is building a scene, which holds back Awake and OnEnable, so
	/// scripts wake only after every field below has been set.
	/// </summary>
	static GameObject make(string name, GameObject parent, params Type[] types){
		GameObject go = new GameObject(name, types);
		if(parent != null){
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	static GameObject place(GameObject go, float x, float y, float z){
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Transform point(string name, GameObject parent, float x, float y, float z){
		return place(make(name, parent), x, y, z).transform;
	}

	/// <summary>
	/// Hidden during building, so when the scene loads, its scripts and those of its children get
	/// no Awake or OnEnable until something calls SetActive(true) on it.
	/// </summary>
	static GameObject hide(GameObject go){
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Scripts look these objects up by tag; Gun, for one, finds "ingamegui" to read can_fire.
	/// </summary>
	static GameObject tagged(GameObject go, string tag){
		go.tag = tag;
		return go;
	}

	static Text text(string name, GameObject parent, string value){
		Text label = make(name, parent, typeof(Text)).GetComponent<Text>();
		label.text = value;
		return label;
	}

	/// <summary>
	/// sound_manager plays through the object's own AudioSource, so each object passed here carries
	/// one.
	/// </summary>
	static void sounds(GameObject go){
		sound_manager s = go.GetComponent<sound_manager>();
		s.click = new AudioClip { name = "click" };
		s.player_killed = new AudioClip { name = "player_killed" };
		s.mission_accomplished = new AudioClip { name = "mission_accomplished" };
		s.generic_mission_fail = new AudioClip { name = "generic_mission_fail" };
		s.kill_them_all = new AudioClip { name = "kill_them_all" };
	}

	/// <summary>
	/// main_menu_1 gets every panel it refers to; all panels but header_panel start hidden.
	/// </summary>
	static void menu_scene(){
		GameObject camera = tagged(make("camera", null, typeof(Camera), typeof(AudioSource), typeof(sound_manager), typeof(main_menu_1)), "MainCamera");
		sounds(camera);
		main_menu_1 menu = camera.GetComponent<main_menu_1>();
		menu.header_panel = make("header_panel", null);
		make("coins", menu.header_panel, typeof(Text), typeof(show_values));
		menu.main_menu_panel = hide(make("main_menu_panel", null));
		menu.level_selection_panel = hide(make("level_selection_panel", null));
		menu.setting_menu_panel = hide(make("setting_menu_panel", null));
		menu.mission_selection_panel = hide(make("mission_selection_panel", null));
		menu.rate_us_panel = hide(make("rate_us_panel", null));
		menu.adv_panel = hide(make("adv_panel", null));
		menu.languages_panel = hide(make("languages_panel", null));
		menu.share_panel = hide(make("share_panel", null));
		menu.store_panel = hide(make("store_panel", null));
		menu.store_panel_play = hide(make("store_panel_play", null));
		menu.nec_panel = hide(make("nec_panel", null));
		menu.env_obj = hide(make("menu_environment", null));
		menu.objs_to_disable = new[] { make("logo", null) };
		menu.lang_objs_to_disable = new[] { make("language_flags", null) };
		menu.music = new[] { make("music_unmute", menu.setting_menu_panel, typeof(Image)), make("music_mute", menu.setting_menu_panel, typeof(Image)) };
		menu.sound = new[] { make("sound_mute", menu.setting_menu_panel, typeof(Image)), make("sound_unmute", menu.setting_menu_panel, typeof(Image)) };

		GameObject characters = tagged(make("character_main_menu", null, typeof(character_selection_main_menu)), "character_main_menu");
		GameObject roger = hide(make("roger", characters));
		// Slots 0 and 1 hold the same roger object, and slot 2 is john.
		characters.GetComponent<character_selection_main_menu>().characters = new[] { roger, roger, hide(make("john", characters)) };

		GameObject panel = hide(make("Weapon_Selection", null, typeof(weapon_selection)));
		menu.Weapon_Selection = panel;
		weapon_selection weapons = panel.GetComponent<weapon_selection>();
		weapons.guns = new[] { null, hide(make("gun_1", panel)), hide(make("gun_2", panel)) };
		weapons.button_roger = make("roger_button", panel, typeof(Image));
		weapons.button_john = make("john_button", panel, typeof(Image));
		weapons.obj_roger = new GameObject[0];
		weapons.obj_john = new GameObject[0];
		weapons.visible_layer_roger = new Sprite { name = "roger_visible" };
		weapons.visible_layer_john = new Sprite { name = "john_visible" };
		weapons.dim_layer_roger = new Sprite { name = "roger_dim" };
		weapons.dim_layer_john = new Sprite { name = "john_dim" };
		text("price", panel, "8");
		make("weapon_coins", panel, typeof(Text), typeof(show_values));
		weapons.not_enough_coinobj = hide(make("not_enough_coins", panel));
		// loading_screen parses its text as a scene index, so "1" loads the game scene.
		weapons.loading_panel = hide(make("loading_panel", null, typeof(loading_screen)));
		weapons.level_sel_panel = menu.level_selection_panel;
		weapons.store_panel = menu.store_panel;

		tagged(make("ads_obj", null, typeof(ads_manager)), "ads_obj");
		make("links", null, typeof(links));
		make("purchase_succeeded", null, typeof(purchase_succeeded));
		make("share", null, typeof(Share));

		more_games_scroll scroll = make("more_games", null, typeof(RectTransform), typeof(more_games_scroll)).GetComponent<more_games_scroll>();
		// The cast holds only because RectTransform was given to make, which gives the object a
		// RectTransform as its transform.
		scroll.scroll_panel = (RectTransform)scroll.transform;
		scroll.center = (RectTransform)make("center", scroll.gameObject, typeof(RectTransform)).transform;
		scroll.buttons = new Button[3];
		for(int i = 0; i < 3; i++){
			scroll.buttons[i] = place(make("more_game_" + i, scroll.gameObject, typeof(RectTransform), typeof(Button)), 0, 20 * i, 0).GetComponent<Button>();
		}
	}

	static void game_scene(){
		sounds(tagged(place(make("camera", null, typeof(Camera), typeof(AudioSource), typeof(sound_manager)), 0, 3, -1), "MainCamera"));
		sounds(tagged(make("interactive_sound", null, typeof(AudioSource), typeof(sound_manager)), "interactive_sound"));

		// InGameGUI.level_complete gets GameManager from its own object, so both scripts must
		// share this one.
		GameObject gui = tagged(make("ingamegui", null, typeof(InGameGUI), typeof(GameManager)), "ingamegui");
		InGameGUI hud = gui.GetComponent<InGameGUI>();
		GameObject bar = make("health_bar", gui, typeof(Image), typeof(health_bar_controller));
		hud.health_bar = bar.GetComponent<health_bar_controller>();
		hud.health_bar.fg_object = make("health_fill", bar, typeof(Image));
		hud.score_text = text("score", gui, "0");
		hud.win_panel = hide(make("win_panel", gui));
		hud.lose_panel = hide(make("lose_panel", gui));
		hud.crouch_button = hide(make("crouch_button", gui, typeof(Button)));
		make("game_coins", gui, typeof(Text), typeof(show_values));
		GameObject crosshair = make("crosshair", gui, typeof(Image));

		tagged(make("gun", null, typeof(Button), typeof(button_listner), typeof(Gun)), "gun");
		make("golden_shot", null, typeof(guided_golden_shot)).GetComponent<guided_golden_shot>().objs_to_disable = new[] { crosshair };

		env_start_meta look = make("env_start_meta", null, typeof(env_start_meta)).GetComponent<env_start_meta>();
		look.skyboxes = new[] { new Material { name = "day_sky" }, new Material { name = "dusk_sky" } };
		look.ambient_color = new[] { Color.white, new Color(1, 0.5f, 0.3f) };
		look.public_seq_array = new[] { -1, 1, 0 };
		look.random_after_no = 2;
		look.dir_light = make("light", null, typeof(Light)).GetComponent<Light>();

		// Loading a level destroys every object of the old scene, so the game scene needs its own
		// purchase_succeeded.
		make("purchase_succeeded", null, typeof(purchase_succeeded));

		game_starter starter = make("game_starter", null, typeof(game_starter)).GetComponent<game_starter>();
		starter.start_panel = make("start_panel", null);
		starter.level_show_text = text("level", starter.start_panel, "");
		starter.require_score_text = text("required_health", starter.start_panel, "");
		starter.remaining_time = text("star_time", starter.start_panel, "");
		starter.start_objs = new[] { make("controls", gui) };

		// Prefabs: kept under an inactive holder, so only their clones take part.
		GameObject prefabs = hide(make("prefabs", null));
		GameObject first_env = environment("environment_1", prefabs, 50, 60);
		// Slots 0 and 1 are the same environment_1. Slot 2 is environment_2, with 70 and 45 in
		// place of 50 and 60.
		starter.env_array = new[] { first_env, first_env, environment("environment_2", prefabs, 70, 45) };
		Transform origin = make("environment_position", null).transform;
		starter.env_array_pos = new[] { origin, origin, origin };
		GameObject first_player = player("player_1", prefabs);
		starter.players = new[] { first_player, first_player, player("player_2", prefabs) };

		GameObject skeet = make("skeet", prefabs, typeof(BoxCollider), typeof(throw_skeet), typeof(target_controller));
		skeet.GetComponent<target_controller>().target_type_selected = target_controller.target_type.skeet;
		// The field points at the skeet itself. Engine.clone remaps references into the original's
		// own hierarchy, so a clone's field points at the clone.
		skeet.GetComponent<target_controller>().parent = skeet;
		make("skeet_trail", skeet, typeof(disbale_parent), typeof(destroy_after));
		GameObject enemy = tagged(make("enemy", prefabs, typeof(BoxCollider), typeof(enemy_controller)), "Enemy");
		// enemy_controller.damage destroys the enemy once health falls to 0 or below, e.g. after
		// damage 3 and then damage 1.
		enemy.GetComponent<enemy_controller>().health = 4;
		starter.prefabs_enemy_objs = new[] { skeet, enemy };
	}

	/// <summary>
	/// Positions here are local to the environment, so a clone placed elsewhere carries its points
	/// with it.
	/// </summary>
	static GameObject environment(string name, GameObject prefabs, float health_value, float star_time){
		GameObject env = tagged(make(name, prefabs, typeof(array_start_pos), typeof(player_start)), "env");
		array_start_pos pos = env.GetComponent<array_start_pos>();
		pos.player_start_pos = point("player_start", env, 0, 0, 1);
		pos.array_enemy_pos = new[] { point("enemy_pos_0", env, -5, 1, 15), point("enemy_pos_1", env, 5, 1, 15), point("enemy_pos_2", env, 0, 1, 15) };
		pos.level_elements = new[] { 0, 1, 0 };
		pos.more_than_health_value = health_value;
		pos.star_time = star_time;
		env.GetComponent<player_start>().mission_start_transform = new[] { pos.player_start_pos };

		GameObject ends = tagged(make("humvee_end_pos", env, typeof(class_of_trans), typeof(dest_positions)), "humvee_end_pos");
		ends.GetComponent<class_of_trans>().trasn = new[] { point("end_0", ends, 5, 6, 25), point("end_1", ends, -5, 6, 25), point("end_2", ends, 0, 8, 30) };
		// Both fields hold one array here, but in a clone, remap copies each array field
		// separately, giving two arrays that point at the same cloned end points.
		ends.GetComponent<dest_positions>().dest_pos = ends.GetComponent<class_of_trans>().trasn;

		GameObject board = place(make("ring_board", env, typeof(BoxCollider), typeof(cal_board_score), typeof(target_controller)), 0, 2, 20);
		board.GetComponent<BoxCollider>().size = new Vector3(2, 2, 0.1f);
		cal_board_score rings = board.GetComponent<cal_board_score>();
		rings.center_trans = make("board_center", board).transform;
		rings.distance_trans = new Transform[5];
		for(int i = 0; i < 5; i++){
			// Ring markers sit at x = 0.2 × (i + 1), from 0.2 for i = 0 up to 1.0 for i = 4.
			rings.distance_trans[i] = point("ring_" + i, board, 0.2f * (i + 1), 0, 0);
		}

		// A clone's root gets "(Clone)" appended but its children keep their names, so commands
		// reach this zone as "finish".
		tagged(place(make("finish", env, typeof(BoxCollider)), 10, 0, 0), "Finish");
		tagged(place(make("crouch_zone", env, typeof(BoxCollider)), -10, 0, 0), "Crouch");
		place(make("flag", env, typeof(local_eulerangle_anim)), 3, 4, 18);
		return env;
	}

	static GameObject player(string name, GameObject prefabs){
		GameObject p = tagged(make(name, prefabs, typeof(BoxCollider), typeof(Gun), typeof(MouseLook), typeof(FPSController), typeof(player_damage_controller), typeof(Check_Complete_game), typeof(vFreeClimb)), "Player");
		p.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		p.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		p.GetComponent<player_damage_controller>().damage_shower_texture = make("damage_overlay", p, typeof(GUITexture)).GetComponent<GUITexture>();
		return p;
	}
}
