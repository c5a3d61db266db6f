/*
 * Scores hits on a ring target. Start tags the centre transform head and records each ring
 * transform's distance from it. get_scores maps a hit's distance from the centre to a score using
 * those radii.
 */
using UnityEngine;

public class cal_board_score : MonoBehaviour {

	public Transform[] distance_trans;

	public Transform center_trans;

	public float[] distances;

	// Use this for initialization
	void Start () {


		center_trans.gameObject.tag = "head";

		cal_distances ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void cal_distances(){

		distances = new float[distance_trans.Length];

		int j = 0;

		foreach (Transform i in distance_trans) {
			
			
			distances[j] = Vector3.Distance (center_trans.position,i.position);
			
			
			j++;
			
			
		}
		
	}


	public int get_scores(Vector3 hit_position){

		int score_made = 0;

		int no_of_distances = distance_trans.Length;

		no_of_distances--;

		float distance_of_bullet = Vector3.Distance (hit_position, center_trans.position);

		// Walks from the last ring inward, assuming radii grow with index; for example, with radii
		// 0.1, 0.2 and 0.3, a hit 0.15 away scores 9 and then 10, and the miss at ring 0 ends the
		// loop, giving 10; outside every ring gives 0.
		for(;no_of_distances>=0;no_of_distances--){
			
			if(distance_of_bullet<=distances[no_of_distances]){
				
				score_made = 11-no_of_distances;
				
			}else{
				no_of_distances = 0;
			}
			
		}

		return score_made;

	}


}
