/*
 * Keeps the in-game HUD in step with game events. add_score adds to a running total and writes it
 * to score_text, health_changes passes 100 minus the damage to the health bar, and game_is_ended
 * shows the win or the lose panel. can_fire stays false until permit_to_fire, run as a coroutine,
 * sets it a frame later. Gun.shoot_pressed checks it before every shot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class InGameGUI : MonoBehaviour {

	public int Mode;

	public bool can_fire;

	public int score;

	public Text score_text;

	public health_bar_controller health_bar;

	public GameObject win_panel, lose_panel, crouch_button;

	/// <summary>
	/// Firing is allowed from the frame after the start.
	/// </summary>
	public IEnumerator permit_to_fire(){

		yield return null;

		can_fire = true;
	}

	public void add_score(int value){

		score += value;

		score_text.text = score.ToString();
	}

	public void health_changes(int damage){

		health_bar.change_health(100 - damage);
	}

	public void coins_increased(){

		show_values[] values = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values i in values){
			i.show();
		}
	}

	public void game_is_ended(bool won){

		if(won){
			win_panel.SetActive(true);
		}else{
			lose_panel.SetActive(true);
		}
	}

	public void level_complete(){

		GetComponent<GameManager>().game_win_called();
	}

	public void Cruoch_trigger(){

		crouch_button.SetActive(true);
	}

	public void Cruoch_trigger_Enter(){

		crouch_button.SetActive(true);
	}

	public void Cruoch_trigger_Exit(){

		crouch_button.SetActive(false);
	}
}
