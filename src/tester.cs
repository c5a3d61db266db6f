/*
 * Feeds a health bar a fixed sequence through change_health: 70 after two seconds, 35 three
 * seconds later and 0 five seconds after that.
 */
using UnityEngine;
using System.Collections;

public class tester : MonoBehaviour {
	private int health;

	public GameObject health_bar_obj;
	// Use this for initialization
	void Start () {
	
		StartCoroutine ("first_time");

	}

	IEnumerator first_time(){

		yield return new WaitForSeconds (2);

		health = 70;
		
		health_bar_obj.SendMessage("change_health",health);

		yield return new WaitForSeconds (3);
		
		health = 35;
		
		health_bar_obj.SendMessage("change_health",health);

		yield return new WaitForSeconds (5);
		
		health = 0;
		
		health_bar_obj.SendMessage("change_health",health);

	}


}
