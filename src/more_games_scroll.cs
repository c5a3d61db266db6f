/*
 * Enlarges the list button whose vertical position is nearest a centre marker. Each frame, buttons
 * within 10 units of the centre grow from start toward end scale using one shared lerp_time, and
 * buttons farther than max_distance snap back to start scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class more_games_scroll : MonoBehaviour {

	public RectTransform scroll_panel;
	
	public Button[] buttons;

	public RectTransform center;

	public float[] distance;
	public float[] distance_Reposition;

	private float lerp_time = 0;
	[SerializeField]
	private float speed = 1;

	private Vector3 start = new Vector3(0.2f ,0.2f ,0.1f);
	private Vector3 end = new Vector3(0.3f ,0.3f ,0.1f);

	private int max_distance = 5;

	// Use this for initialization
	void Start () {
		
		
		
		distance = new float[buttons.Length];
		distance_Reposition = new float[buttons.Length];
	}
	
	// Update is called once per frame
	void Update () {
		
		for(int i =0 ; i<buttons.Length ; i++){
			
			distance_Reposition[i] =  center.GetComponent<RectTransform>().position.y -buttons[i].GetComponent<RectTransform>().position.y;
			
			
			
			distance[i] = Mathf.Abs(distance_Reposition[i]);



			// lerp_time is shared and keeps rising; Vector3.Lerp clamps it at 1, so growth stops
			// at end scale.
			if(distance[i]>=0 && distance[i]<=10 ){
				
				 
				
				buttons[i].transform.localScale = Vector3.Lerp(start,end,lerp_time);
				lerp_time = lerp_time + Time.deltaTime*speed;
				
			}


			// The shared timer resets only when a full-size button has moved more than 4 units
			// away.
			if(buttons[i].transform.localScale == end && distance[i] > max_distance-1){

				lerp_time = 0;
			}


			// A button 5 to 10 units away grows above and is reset here, so only buttons within 5
			// units keep the larger scale, though farther ones still advance lerp_time.
			if(distance[i]> max_distance){
				
				
				buttons[i].transform.localScale = start;
				
			}

			
			
		}

	}
}
