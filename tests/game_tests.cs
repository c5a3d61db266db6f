/*
 * Plays the game scene through the command runner of game and checks what a user would see: the
 * time scale, panels found by name, the score and coin texts, the health bar's x scale, sounds
 * counted in the log and saved PlayerPrefs. Each test begins with play or to_game, and both start
 * from a fresh install, so a test that calls them again starts over rather than continuing. Time
 * is advanced with "wait" commands, so checks placed between waits pin down timing: nothing at 1.9
 * s but something by 2.1 s, for example. Some tests set static flags or component fields directly
 * to reach states the commands don't.
 */
using System.Linq;
using Invector.CharacterController.Actions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Inherits the helpers and the Dispose check of game, so every test here also fails if its log
/// contains "Error".
/// </summary>
public class game_tests : game {

	/// <summary>
	/// The fill is the x scale of health_fill: 1 is full, and as the damage test shows, 10 damage
	/// takes it to 0.9.
	/// </summary>
	static float health_fill(){ return find("health_fill").transform.localScale.x; }

	static throw_skeet[] skeets(){ return (throw_skeet[])Object.FindObjectsOfType(typeof(throw_skeet)); }

	/// <summary>
	/// Points the main camera at a named object's position; the shooting tests use this in place of
	/// turning the view by hand.
	/// </summary>
	static void aim_at(string name){ Camera.main.transform.LookAt(find(name).transform.position); }

	/// <summary>
	/// Level 5 with weapon 2: level_no falls back to 1 and environment_1 loads, while player_2
	/// still follows the weapon choice; after 0.05 s the scene is paused at time scale 0 and the
	/// mission sound has played once.
	/// </summary>
	[Fact]
	public void a_level_starts_paused_with_its_environment_player_and_mission_and_past_the_last_falls_back_to_1(){
		play(5, 2);
		Assert.Equal(1, GameManager.level_no);
		Assert.NotNull(find("environment_1(Clone)"));
		Assert.Equal(new Vector3(0, 0, 1), find("player_2(Clone)").transform.position);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("1", text("level"));
		Assert.Equal("50 %", text("required_health"));
		Assert.Equal("60 s", text("star_time"));
		Assert.Equal(1, count("sound: kill_them_all"));
		// start clears the log, so the later count covers only this second run, in which scene 1
		// nulls the second environment entry right after it is built; the level still loads paused
		// and plays its sound once.
		start();
		// The builder is copied to a local first; a lambda that read Engine.scenes[1] when called
		// would call itself endlessly.
		System.Action scene = Engine.scenes[1];
		Engine.scenes[1] = () => { scene(); get<game_starter>("game_starter").env_array[1] = null; };
		run("camera level_btn_pressed 1", "Weapon_Selection next_pressed", "wait 0.05");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, count("sound: kill_them_all"));
	}

	/// <summary>
	/// start_the_game is sent twice, and the checks still see time scale 1, the start panel gone
	/// and the controls shown.
	/// </summary>
	[Fact]
	public void starting_the_game_unpauses_it_and_brings_the_enemies_after_2_seconds(){
		play();
		run("game_starter start_the_game", "game_starter start_the_game");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(find("start_panel"));
		Assert.NotNull(find("controls"));
		// No skeet at 1.9 s but two at 2.1 s, so the enemies arrive between those times; their
		// targets are end_0 and end_2 in that order, alongside one enemy_controller.
		run("wait 1.9");
		Assert.Empty(skeets());
		run("wait 0.2");
		Assert.Equal(new[] { find("end_0").transform.position, find("end_2").transform.position }, skeets().Select(s => s.target));
		Assert.Equal(1, Object.FindObjectsOfType(typeof(enemy_controller)).Length);
	}

	[Fact]
	public void a_skeet_flies_to_its_end_point_then_reloads_and_goes_and_holds_still_for_a_golden_bullet(){
		play();
		run("game_starter start_the_game", "wait 2.1");
		Vector3 before = skeets()[0].transform.position;
		// While is_golden_bullet is set, the skeet stays exactly where it was for half a second.
		golden_effect_controller.is_golden_bullet = true;
		run("wait 0.5");
		Assert.Equal(before, skeets()[0].transform.position);
		golden_effect_controller.is_golden_bullet = false;
		// Zooming is switched on here so that its reset 3.5 s later shows the reload ran; by then
		// the skeets are gone.
		Gun.Zooming = true;
		run("wait 3.5");
		Assert.Empty(skeets());
		Assert.False(Gun.Zooming);
	}

	[Fact]
	public void ring_scores_fall_with_the_distance_from_the_centre(){
		play();
		target_controller board = get<target_controller>("ring_board");
		Vector3 centre = find("board_center").transform.position;
		Assert.Equal(11, board.bullet_hit_at(centre));
		Assert.Equal(10, board.bullet_hit_at(centre + new Vector3(0.3f, 0, 0)));
		Assert.Equal(7, board.bullet_hit_at(centre + new Vector3(0, 0.9f, 0)));
		Assert.Equal(0, board.bullet_hit_at(centre + new Vector3(0, 1.5f, 0)));
	}

	[Fact]
	public void a_shot_fires_only_from_the_frame_after_the_start(){
		play();
		// start_the_game is called in the same frame as the shot, and the score stays 0; after a
		// 0.02 s wait, the same shot at board_center scores 11.
		get<game_starter>("game_starter").start_the_game();
		aim_at("board_center");
		get<Gun>("player_1(Clone)").shoot_pressed();
		Assert.Equal("0", text("score"));
		run("wait 0.02", "player_1(Clone) shoot_pressed");
		Assert.Equal("11", text("score"));
	}

	[Fact]
	public void a_golden_shot_turns_to_the_board_zooms_and_scores_11(){
		play();
		// The crosshair is hidden while the golden shot runs; a second later the shot has scored
		// 11, left the zoom on, cleared is_auto_shot and given back the crosshair and MouseLook.
		run("game_starter start_the_game", "golden_shot play_golden_shot");
		Assert.Null(find("crosshair"));
		run("wait 1");
		Assert.Equal("11", text("score"));
		Assert.True(Gun.Zooming);
		Assert.False(guided_golden_shot.is_auto_shot);
		Assert.NotNull(find("crosshair"));
		Assert.True(get<MouseLook>("player_1(Clone)").enabled);
		// With board_center untagged, the crosshair is still there straight after a new golden
		// shot, unlike the first, which hid it.
		find("board_center").tag = "Untagged";
		run("golden_shot play_golden_shot");
		Assert.NotNull(find("crosshair"));
	}

	[Fact]
	public void a_skeet_shot_scores_8_reloads_and_removes_the_skeet(){
		play();
		run("game_starter start_the_game", "wait 2.1");
		// Zooming is switched on by hand so the test can see the shot turn it off; firing at the
		// first skeet scores 8 and leaves one of the two skeets.
		Gun.Zooming = true;
		Camera.main.transform.LookAt(skeets()[0].transform.position);
		run("player_1(Clone) shoot_pressed");
		Assert.Equal("8", text("score"));
		Assert.False(Gun.Zooming);
		Assert.Single(skeets());
	}

	[Fact]
	public void hits_show_on_the_health_bar_within_the_recovery_window_only_heavy_ones_land_and_death_loses(){
		play();
		// The first 10 damage gives 0.9; the second 10, inside the recovery window, changes
		// nothing.
		run("game_starter start_the_game", "player_1(Clone) make_damage 10");
		Assert.Equal(0.9f, health_fill(), 3);
		run("player_1(Clone) make_damage 10");
		Assert.Equal(0.9f, health_fill(), 3);
		// After 1.2 s the window is over, so the 10 lands (0.8); the 12 right after falls inside a
		// new window but is heavy enough to land, giving 0.68.
		run("wait 1.2", "player_1(Clone) make_damage 10", "player_1(Clone) make_damage 12");
		Assert.Equal(0.68f, health_fill(), 3);
		// 90 more takes health below zero: the bar stops at 0, and the death and fail sounds play
		// at once, while the lose panel waits until 0.5 s later.
		run("player_1(Clone) make_damage 90");
		Assert.Equal(0, health_fill());
		Assert.Contains("sound: player_killed", log);
		Assert.Contains("sound: generic_mission_fail", log);
		Assert.Null(find("lose_panel"));
		run("wait 0.5");
		Assert.NotNull(find("lose_panel"));
		Assert.Null(find("win_panel"));
		// A fresh game without damage_shower_texture: a killing hit still plays the death sound
		// once and opens the lose panel; play cleared the log, so the count is for this run only.
		play();
		run("game_starter start_the_game");
		get<player_damage_controller>("player_1(Clone)").damage_shower_texture = null;
		run("player_1(Clone) make_damage 100", "wait 0.5");
		Assert.Equal(1, count("sound: player_killed"));
		Assert.NotNull(find("lose_panel"));
	}

	[Fact]
	public void armour_starts_the_damage_below_zero_and_is_used_up(){
		start();
		// Armour 2 with one shield, saved between start and the level pick so the level reads them
		// when it loads.
		PlayerPrefs.SetInt("armour_selected", 2);
		PlayerPrefs.SetInt("shield_2", 1);
		run("camera level_btn_pressed 1", "Weapon_Selection next_pressed", "wait 0.05", "game_starter start_the_game", "player_1(Clone) make_damage 90");
		// The first 90 leaves the bar full; the second, after the recovery window, leaves 0.6, so
		// at 0.01 per point only 40 of the 180 counted, and the armour is then spent: shield_2 is
		// 0 and armour_selected is back to -1.
		Assert.Equal(1, health_fill());
		run("wait 1.2", "player_1(Clone) make_damage 90");
		Assert.Equal(0.6f, health_fill(), 3);
		Assert.Equal(0, PlayerPrefs.GetInt("shield_2"));
		Assert.Equal(-1, PlayerPrefs.GetInt("armour_selected"));
	}

	[Fact]
	public void reaching_the_finish_wins_once_with_its_sound_and_the_panel_after_0_4_seconds(){
		play();
		// The win sound plays at the first finish trigger; the panel appears only after 0.4 s, and
		// a second trigger plays no further sound.
		run("game_starter start_the_game", "trigger player_1(Clone) finish");
		Assert.Equal(1, count("sound: mission_accomplished"));
		Assert.Null(find("win_panel"));
		run("wait 0.4", "trigger player_1(Clone) finish", "wait 0.5");
		Assert.NotNull(find("win_panel"));
		Assert.Equal(1, count("sound: mission_accomplished"));
	}

	[Fact]
	public void a_crouch_zone_shows_the_crouch_button_and_other_ground_hides_it(){
		play();
		// Entering the crouch zone as a trigger shows the button; a collision with the finish
		// hides it, and a collision with the crouch zone shows it again.
		run("trigger player_1(Clone) crouch_zone");
		Assert.NotNull(find("crouch_button"));
		run("collide player_1(Clone) finish");
		Assert.Null(find("crouch_button"));
		run("collide player_1(Clone) crouch_zone");
		Assert.NotNull(find("crouch_button"));
	}

	[Fact]
	public void the_climb_button_makes_the_player_climb(){
		play();
		// The bare "gun" command starts the climb; after the player is turned off and on, the same
		// command logs a second climb.
		run("gun");
		Assert.True(get<vFreeClimb>("player_1(Clone)").is_climbing);
		Assert.Equal(1, count("starts climbing"));
		GameObject player = find("player_1(Clone)");
		player.SetActive(false);
		player.SetActive(true);
		run("gun");
		Assert.Equal(2, count("starts climbing"));
	}

	[Fact]
	public void a_bullet_that_touches_an_enemy_takes_2_off_its_health_and_goes(){
		play();
		run("game_starter start_the_game", "wait 2.1");
		// A bullet made by hand with its target set; one trigger with the enemy takes its health
		// to 2 and removes the bullet.
		new GameObject("bullet", typeof(BoxCollider), typeof(player_bullet_mover)).GetComponent<player_bullet_mover>().target = new Vector3(0, 1, 15);
		run("trigger bullet enemy(Clone)");
		Assert.Equal(2, get<enemy_controller>("enemy(Clone)").health);
		Assert.Null(find("bullet"));
		// Another 2 damage removes the enemy.
		run("enemy(Clone) damage 2");
		Assert.Null(find("enemy(Clone)"));
		// A bullet with no target set is gone after one 0.02 s wait.
		new GameObject("bullet", typeof(player_bullet_mover));
		run("wait 0.02");
		Assert.Null(find("bullet"));
	}

	[Fact]
	public void the_medic_kit_steadies_the_aim(){
		play();
		MouseLook look = get<MouseLook>("player_1(Clone)");
		// Noise is set to 1 on both axes so the kit's effect shows as a reset to 0.
		look.noiseX = look.noiseY = 1;
		run("player_1(Clone) use_medic_kit");
		Assert.Equal(0, look.noiseX);
		Assert.Equal(0, look.noiseY);
	}

	[Fact]
	public void coins_credited_in_the_game_show_at_once(){
		play();
		// The in-game coin text goes from the starting 10 to 15 as soon as 5 are credited, with no
		// wait.
		run("purchase_succeeded set_coins_value 5");
		Assert.Equal("15", text("game_coins"));
	}

	[Fact]
	public void the_environment_look_follows_its_mode_and_fog_setting(){
		// to_game leaves the scene before its first frame, so the mode set below is already in
		// place when the wait runs that frame.
		to_game(1, 1);
		env_start_meta look = get<env_start_meta>("env_start_meta");
		look.start_effects_type = env_start_meta.start_effects.random_after;
		run("wait 0.05");
		Assert.Equal("dusk_sky", RenderSettings.skybox.name);
		Assert.Equal(look.ambient_color[1], RenderSettings.ambientLight);
		Assert.Equal(look.ambient_color[1], look.dir_light.color);
		Assert.InRange(RenderSettings.fogDensity, 0.01f, 0.02f);
		// Level 2 in public_seq mode gives the day sky and a white light.
		to_game(2, 1);
		look = get<env_start_meta>("env_start_meta");
		look.start_effects_type = env_start_meta.start_effects.public_seq;
		run("wait 0.05");
		Assert.Equal("day_sky", RenderSettings.skybox.name);
		Assert.Equal(Color.white, look.dir_light.color);
		to_game(1, 1);
		// should_not_fog gives exactly 0.01; a direct call to fog_settings afterwards brings the
		// density back into the 0.01 to 0.02 range.
		get<array_start_pos>("environment_1(Clone)").should_not_fog = true;
		run("wait 0.05");
		Assert.Equal(0.01f, RenderSettings.fogDensity);
		get<env_start_meta>("env_start_meta").fog_settings();
		Assert.InRange(RenderSettings.fogDensity, 0.01f, 0.02f);
		to_game(1, 1);
		look = get<env_start_meta>("env_start_meta");
		look.start_effects_type = env_start_meta.start_effects.random_after;
		// With -1 entries in public_seq_array, either sky passes, as long as the ambient colour
		// matches it: index 0 for skyboxes[0], 1 otherwise.
		look.public_seq_array = new[] { -1, -1 };
		run("wait 0.05");
		Assert.Equal(look.ambient_color[look.skyboxes[0] == RenderSettings.skybox ? 0 : 1], RenderSettings.ambientLight);
	}

	[Fact]
	public void a_skeet_s_trail_stays_behind_and_goes_after_2_seconds(){
		play();
		// At 2.1 s the trail has no parent, so it stays behind rather than moving with its skeet;
		// 2 s later it is gone while the skeets remain.
		run("game_starter start_the_game", "wait 2.1");
		Assert.Null(find("skeet_trail").transform.parent);
		run("wait 2");
		Assert.Null(find("skeet_trail"));
		Assert.NotEmpty(skeets());
	}

	[Fact]
	public void the_flag_swings_between_its_limits_only_while_the_game_runs_and_no_auto_shot_is_on(){
		play();
		Transform flag = find("flag").transform;
		// While paused the flag stays at 0; once the game runs it turns about 10 degrees a second
		// (10 at 1 s, 80 at 10 s), and is_auto_shot stops it.
		run("wait 0.5");
		Assert.Equal(0, flag.localEulerAngles.x);
		run("game_starter start_the_game", "wait 1");
		Assert.InRange(flag.localEulerAngles.x, 9, 11);
		run("wait 9");
		Assert.InRange(flag.localEulerAngles.x, 79, 81);
		guided_golden_shot.is_auto_shot = true;
		float x = flag.localEulerAngles.x;
		run("wait 0.5");
		Assert.Equal(x, flag.localEulerAngles.x);
	}

	[Fact]
	public void the_health_bar_tester_steps_the_bar_through_70_35_and_0(){
		play();
		run("game_starter start_the_game");
		// A tester added to ingamegui steps the bar to 0.7 after 2.1 s, with health_fill's x
		// position at -0.45, to 0.35 after 5.1 s and to 0 after 10.1 s.
		find("ingamegui").AddComponent<tester>().health_bar_obj = find("health_bar");
		run("wait 2.1");
		Assert.Equal(0.7f, health_fill(), 3);
		Assert.Equal(-0.45f, find("health_fill").transform.localPosition.x, 3);
		run("wait 3");
		Assert.Equal(0.35f, health_fill(), 3);
		run("wait 5");
		Assert.Equal(0, health_fill());
	}
}
