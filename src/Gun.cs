using UnityEngine;

public class Gun : MonoBehaviour {

	public static bool Zooming;

	public void zoom_pressed(){

		Zooming = !Zooming;
	}

	/// <summary>
	/// Once InGameGUI permits, a ray from the main camera along its forward; a hit target scores.
	/// </summary>
	public void shoot_pressed(){

		if(!GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>().can_fire){
			return;
		}

		RaycastHit hit;

		if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit)){

			target_controller target = hit.collider.GetComponent<target_controller>();

			if(target != null){
				target.bullet_hit_score(target.bullet_hit_at(hit.point));
			}
		}
	}

	/// <summary>
	/// The scope comes down for the next target.
	/// </summary>
	public void reload_gun(){

		Zooming = false;
	}
}
