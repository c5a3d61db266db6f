/*
 * Keeps the static should_show_ads in step with the ads_bought PlayerPrefs key and adds purchased
 * coins to total_coins. Awake creates the key as 0 when missing and derives the flag, and
 * ads_purchased_CB stores 1 and clears the flag. set_coins_value notifies the scene with
 * coins_increased: the main camera in scene 0, the ingamegui object in scene 1.
 */
using UnityEngine;
using UnityEngine.UI;




public class purchase_succeeded : MonoBehaviour {
	
	
	public static bool should_show_ads;
	
	private int scene_no;
	void OnLevelWasLoaded(int level) {
		// Records the loaded scene index that set_coins_value uses to choose which object to
		// notify.
		scene_no = level;
	}
	
	void Awake () {
		
		set_ads_playerprefs ();

		
		check_should_show_ads ();
		
	}
	
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	public void ads_purchased_CB(){
		
		PlayerPrefs.SetInt("ads_bought",1);

		check_should_show_ads ();
	}
	
	public void coins1PurchaseSuccessCb()
	{
		
	}
	public void coins2PurchaseSuccessCb()
	{
		
	}
	public void coins3PurchaseSuccessCb()
	{
		
	}
	public void coins4PurchaseSuccessCb()
	{
		
	}

	
	public void set_coins_value(int value){

		int already_available_coins = PlayerPrefs.GetInt ("total_coins");

		// A missing total_coins key reads as 0, so the first purchase starts from zero.
		already_available_coins += value;

		PlayerPrefs.SetInt ("total_coins",already_available_coins);

		
		// scene_no stays 0 until a level loads, and scenes other than 0 and 1 get no notification.
		if(scene_no == 0){

			if(Camera.main!=null){
			
					Camera.main.SendMessage ("coins_increased");

			}
			
		}else if(scene_no == 1){
		
			if(GameObject.FindGameObjectWithTag("ingamegui")!=null){

					GameObject game_object  = GameObject.FindGameObjectWithTag("ingamegui");

					game_object.SendMessage("coins_increased");
				}	

		}

	}
	
	public void set_ads_playerprefs(){
		
		if(!PlayerPrefs.HasKey ("ads_bought")){
			
			//set ads playerpref as 0
			
			PlayerPrefs.SetInt("ads_bought",0);
			
		}
		
	}
	
	public void check_should_show_ads(){
		
		int ads_value = PlayerPrefs.GetInt("ads_bought");
		
		// Any stored value other than 1 leaves ads on.
		if(ads_value==1){
			
			should_show_ads = false;
			
		}else{
			
			should_show_ads = true;
			
		}  
		
		
		
		
	}
	
	
}
