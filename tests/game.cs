// Drives the game as a user would, through the example's scenes and commands. The stand-in holds
// global state, so tests run one at a time, each from a fresh install, and none may log an error.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class game : IDisposable {

	static StringWriter output;

	public static string log { get { return output.ToString(); } }

	// A fresh install: no saved values.
	public static void reset(){
		output = new StringWriter();
		Console.SetOut(output);
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game_tests_playerprefs.txt");
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.Android;
		new_process();
	}

	// The engine's and the scripts' static state as at a start.
	static void new_process(){
		Engine.reset();
		GameManager.level_no = 0;
		GameManager1.isMusicMute = GameManager1.isSoundMute = false;
		Gun.Zooming = false;
		guided_golden_shot.is_auto_shot = false;
		golden_effect_controller.is_golden_bullet = false;
	}

	public static void start(){
		reset();
		Program.start();
	}

	// The app started again: saved values are kept.
	public static void restart(){
		new_process();
		Program.start();
	}

	// From the menu into the game scene, loaded but not yet past its first frame.
	public static void to_game(int level, int weapon){
		start();
		run("camera level_btn_pressed " + level);
		if(weapon == 2){
			run("Weapon_Selection next_weapon_btn_click 2");
		}
		run("Weapon_Selection next_pressed");
	}

	public static void play(int level = 1, int weapon = 1){
		to_game(level, weapon);
		run("wait 0.05");
	}

	public static void run(params string[] commands){
		foreach(string command in commands){
			Program.run(command);
		}
	}

	public static GameObject find(string name){ return GameObject.Find(name); }

	public static T get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static string text(string name){ return get<Text>(name).text; }

	public static int count(string line){ return log.Split(line).Length - 1; }

	public void Dispose(){
		Assert.DoesNotContain("Error", log);
	}
}
