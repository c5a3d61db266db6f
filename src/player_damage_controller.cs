/*
 * Accumulates damage to the player and drives a flash overlay. overall_damage starts negative when
 * armour was selected, which acts as extra health, and death comes at 100. Each accepted hit opens
 * a cooldown of healed_time seconds that ignores hits below 12. Death sends player_dead to the
 * ingamegui object and a sound request to the main camera. Every accepted hit reports damage
 * through health_changes.
 */
using UnityEngine;
using System.Collections;

public class player_damage_controller : MonoBehaviour {
	
	private float overall_damage;
	
	public GUITexture damage_shower_texture;
	
	private bool can_damage;
	
	private bool is_player_dead;

	private float r, g,b;

	private GameObject gui_obj;

	private int level_no;

	private float healed_time;

	private Coroutine healed_routine;

	// Use this for initialization
	void Start () {
	
		// GetInt returns 0 for a missing key, so with no stored choice armour 0 is applied.
		int armour_no = PlayerPrefs.GetInt("armour_selected");


		if(armour_no != -1){

			// For example, armour 2 starts at -140, so 240 damage is needed to reach 100.
			overall_damage =  -(100 + (armour_no*20) );

			int shield_value = PlayerPrefs.GetInt("shield_"+armour_no.ToString());

			// Uses one shield charge, floored at 0. armour_selected is then reset to -1, so the
			// next round starts without armour unless it is chosen again.
			shield_value --;

			if(shield_value>=0){
			
				PlayerPrefs.SetInt("shield_"+armour_no.ToString(),shield_value);
			}else{
			
				PlayerPrefs.SetInt("shield_"+armour_no.ToString(),0);
			}

			PlayerPrefs.SetInt("armour_selected",-1);

		}else{

			overall_damage =0;

		}
		
		can_damage = true;

		if(damage_shower_texture!=null){
		
			damage_shower_texture.enabled = false;
			r = damage_shower_texture.color.r;
			g = damage_shower_texture.color.g;
			b = damage_shower_texture.color.b;
			
		}

		if (GameObject.FindGameObjectWithTag ("ingamegui") != null) {

			gui_obj = GameObject.FindGameObjectWithTag("ingamegui");

		}

		level_no = GameManager.level_no;

		// Level 4 gives 1.0 seconds; level 18 and above clamp to 0.3, and level 0 to 1.2.
		healed_time = 1.2f - (level_no*0.05f); 

		healed_time = Mathf.Clamp (healed_time , 0.3f , 1.2f);


		show_damage ();


	}
	
	// Update is called once per frame
	void Update () {
		
		if (Time.timeScale < 0.1f) {
		
			// While time is nearly stopped, the overlay is kept invisible.
			if(damage_shower_texture!=null && damage_shower_texture.color.a > 0){
				damage_shower_texture.color = new Vector4(r,g,b,0);
			}
		
		}

		
		if(!can_damage && damage_shower_texture!=null && !is_player_dead){
			
			// During a cooldown, alpha eases 5% of the way to 0 each frame, so the fade speed
			// depends on frame rate.
			damage_shower_texture.color = new Vector4(r,g,b,Mathf.Lerp( damage_shower_texture.color.a,0,0.05f));
			
		}
		
	}
	
	
	
	public void make_damage(float current_damage){

		// Hits of 12 or more cancel the cooldown and always land.
		if (current_damage >= 12) {
		
			if(healed_routine!=null){
				StopCoroutine(healed_routine);
				healed_routine = null;
			}

			can_damage = true;
			
			if(damage_shower_texture!=null){
				
				damage_shower_texture.enabled = false;
				damage_shower_texture.color = new Vector4(r,g,b,1);
				
			}
		}
		
		if(can_damage && !is_player_dead){
		
			
			can_damage = false;
			
			overall_damage += current_damage;
			
			// For example, starting at 0, nine hits of 12 leave 108, so the ninth hit kills.
			if(overall_damage>=100){
				
				is_player_dead = true;

				if(damage_shower_texture!=null){
					damage_shower_texture.enabled = false;
				}
				
				if (GameObject.FindGameObjectWithTag ("ingamegui") != null) {
				
					GameObject game_gui_obj = 	GameObject.FindGameObjectWithTag("ingamegui");
					
					game_gui_obj.SendMessage("player_dead");
					
				}

				// DontRequireReceiver avoids an error when the camera has no handler for the
				// sound.
				Camera.main.SendMessage("play_player_killed_sound",SendMessageOptions.DontRequireReceiver);
				
			}
			
			if(damage_shower_texture!=null){
				
				damage_shower_texture.enabled = true;
				
			}

			show_damage();
			
			// The stored handle lets a heavy hit stop this cooldown early.
			healed_routine = StartCoroutine(healed());
		}

	}
	
	public IEnumerator healed(){
		
		yield return new WaitForSeconds( healed_time);
		
		can_damage = true;
		
		if(damage_shower_texture!=null){
			
			damage_shower_texture.enabled = false;
			damage_shower_texture.color = new Vector4(r,g,b,1);
			
		}
		
	}

	public void show_damage(){

		if (gui_obj != null) {
		
			// The cast truncates, and the value is negative while armour still absorbs damage.
			gui_obj.SendMessage("health_changes",(int)overall_damage);
		
		}

	}

	public void use_medic_kit(){
	
		// Only clears MouseLook noise and leaves overall_damage unchanged.
		MouseLook mouse_look = GetComponent<MouseLook> ();

		mouse_look.noiseX = 0;

		mouse_look.noiseY = 0;

	}

}
