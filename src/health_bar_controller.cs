/*
 * Draws health as a shrinking foreground bar. change_health clamps a 0 to 100 value to 0 to 1,
 * scales fg_object's x by it and shifts it left by 1.5 times the missing fraction.
 */
using UnityEngine;

public class health_bar_controller : MonoBehaviour {

	private UnityEngine.UI.Image fg_image_bar ;

	public GameObject fg_object;

	// Use this for initialization
	void Awake () {
	
		fg_image_bar = gameObject.GetComponent<UnityEngine.UI.Image> ();

	}


	public void change_health(int health_value){
	
		float current_value = health_value/100f;

		current_value = Mathf.Clamp01 (current_value);

		// For example, health 70 gives scale 0.7 and offset -(0.3 + 0.15) = -0.45.
		float dif = 1-current_value;

		dif = dif + dif*0.5f;

		dif = dif *(-1);

		fg_object.transform.localScale = new Vector3 (current_value,1,1);

		fg_object.transform.localPosition = new Vector3 (dif, 0,0);

	}
}
