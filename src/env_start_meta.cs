/*
 * Sets the scene's skybox, ambient light and, optionally, fog colour and density at start. The
 * skybox index is chosen at random or from public_seq_array by the static GameManager.level_no,
 * and the same index reads skyboxes and ambient_color. In the random and random_after modes, an
 * env-tagged object whose array_start_pos has should_not_fog set pins density at the low end.
 * random_after also tints dir_light. The seq mode has no branch, so it changes nothing.
 */
using UnityEngine;

public class env_start_meta : MonoBehaviour {

	public enum start_effects{
		
		random,
		random_after,
		public_seq,
		seq
	}
	
	public Material[] skyboxes;
	
	public Color[] ambient_color;

	public int[] public_seq_array;

	private int[] seq_array;

	public int random_after_no;

	public enum fog_checker{
		
		use_fog,
		no_fog
	}
	
	public start_effects start_effects_type;
	
	public fog_checker fog_value;

	private float fog_initial_value = 0.01f;
	
	private float fog_final_value = 0.02f;

	public Light dir_light;
	// Use this for initialization
	void Start () {
	
		// Integer Random.Range excludes the upper bound, so 4 skyboxes give 0 to 3. This is the
		// fallback index for every mode, and ambient_color must be at least as long as skyboxes.
		int skybox_no = Random.Range(0,skyboxes.Length);



		if (start_effects_type == start_effects.random) {


			// A null skybox slot keeps the current skybox but still applies the matching ambient
			// colour.
			if(skyboxes[skybox_no]!=null){
			
				RenderSettings.skybox = skyboxes[skybox_no];
			
			}

			RenderSettings.ambientLight = ambient_color[skybox_no];

			if(fog_value == fog_checker.use_fog){
				
				RenderSettings.fogColor = ambient_color[skybox_no];
				// Float Random.Range picks a density between 0.01 and 0.02, both ends included.
				RenderSettings.fogDensity = Random.Range(fog_initial_value,fog_final_value);

				if(GameObject.FindGameObjectWithTag ("env")!=null){
				
					// The env-tagged object is expected to carry array_start_pos; should_not_fog
					// then overrides the random density with 0.01.
					bool checks_should_not_fog = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos>().should_not_fog;

					if(checks_should_not_fog){
							RenderSettings.fogDensity = fog_initial_value;
					}
				}

			}

		} else if (start_effects_type == start_effects.random_after) {


			// Levels up to random_after_no follow public_seq_array when it has an entry other than -1
			// for them. Later levels keep the random pick.
			if(GameManager.level_no <= random_after_no){
			
				// For example, with public_seq_array {-1, 3, 0} and random_after_no 5, level 2
				// uses skybox 0. Level 1 keeps the random pick because its entry is -1.
				if(GameManager.level_no<public_seq_array.Length && public_seq_array[GameManager.level_no]!=-1)
					skybox_no = public_seq_array[GameManager.level_no];

			}

			if(skyboxes[skybox_no]!=null){
				
				RenderSettings.skybox = skyboxes[skybox_no];
				
			}
			
			RenderSettings.ambientLight = ambient_color[skybox_no];

			if(dir_light!=null){
			
				dir_light.color = ambient_color[skybox_no];

			}


			if(fog_value == fog_checker.use_fog){
				
				RenderSettings.fogColor = ambient_color[skybox_no];
				RenderSettings.fogDensity = Random.Range(fog_initial_value,fog_final_value);

				
				if(GameObject.FindGameObjectWithTag ("env")!=null){
					
					bool checks_should_not_fog = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos>().should_not_fog;
					
					if(checks_should_not_fog){
						RenderSettings.fogDensity = fog_initial_value;
					}
				}
				

			}


		} else if(start_effects_type == start_effects.public_seq){
		

			// Same lookup as random_after, but applied to every level. should_not_fog is not
			// consulted in this mode.
			if(GameManager.level_no < public_seq_array.Length && public_seq_array[GameManager.level_no]!=-1){

				skybox_no = public_seq_array[GameManager.level_no];

			}

			if(skyboxes[skybox_no]!=null){
				
				RenderSettings.skybox = skyboxes[skybox_no];
				
			}
			
			RenderSettings.ambientLight = ambient_color[skybox_no];

			
			if(fog_value == fog_checker.use_fog){
				
				RenderSettings.fogColor = ambient_color[skybox_no];
				RenderSettings.fogDensity = Random.Range(fog_initial_value,fog_final_value);
			}

		}

	}

	/// <summary>
	/// Rerolls only the density in the 0.01 to 0.02 range. Colour and skybox stay as they are, and
	/// nothing happens when fog is off.
	/// </summary>
	public void fog_settings(){
	
		if(fog_value == fog_checker.use_fog){
			
			RenderSettings.fogDensity = Random.Range(fog_initial_value,fog_final_value);
		}
	
	}
}
