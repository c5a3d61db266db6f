/*
 * Scores bullet hits on a ring target or a skeet. bullet_hit_at asks the sibling cal_board_score
 * for a ring score, or returns the fixed score_made for a skeet. bullet_hit_score adds a score to
 * InGameGUI; for a skeet, it also sends reload_gun to the gun-tagged object and destroys parent.
 */
using UnityEngine;

public class target_controller : MonoBehaviour {

	public enum target_type
	{
		circular_target,
		skeet
		
	};
	
	public target_type target_type_selected;

	public Transform center_transform;

	public GameObject explosion;

	public GameObject parent;

	public int score_made = 8;

	// Use this for initialization
	void Start () {


		if (target_type_selected == target_type.circular_target) {
			
			// The centre comes from cal_board_score, replacing any value set in the Inspector.
			center_transform = gameObject.GetComponent<cal_board_score>().center_trans;


		} else if (target_type_selected == target_type.skeet) {



		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public int bullet_hit_at(Vector3 hit_point){
		
		if (target_type_selected == target_type.circular_target) {
			
			return gameObject.GetComponent<cal_board_score>().get_scores(hit_point);
			
			
		}
		
		// Skeets and any other type get the fixed score, 8 by default.
		return score_made;
	}
	
	public void bullet_hit_score(int score){
		
	if (target_type_selected == target_type.circular_target) {
			
			InGameGUI game_gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();


			game_gui_script.add_score(score);
			
		} else if (target_type_selected == target_type.skeet) {

			InGameGUI game_gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
			
			
			game_gui_script.add_score(score);

			GameObject.FindGameObjectWithTag("gun").SendMessage("reload_gun");

			// Destroying parent removes the whole skeet along with this object.
			Destroy (parent);
			
		}
		
	}


}
