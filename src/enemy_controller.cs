/*
 * Each damage call lowers health; at zero or below, the object is destroyed.
 */
using UnityEngine;

public class enemy_controller : MonoBehaviour {

	public int health;

	public void damage(int value){

		health -= value;

		if(health <= 0){
			Destroy(gameObject);
		}
	}
}
