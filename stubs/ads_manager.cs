// Stand-in for the ad and billing service, the script on the object tagged ads_obj. An ad only
// prints that it shows; a purchase is refused as unpaid unless a test's own call accepted it.
using UnityEngine;

public class ads_manager : MonoBehaviour {

	public bool payment_accepted;

	public void start_ad(){
		show("an ad");
	}

	public void start_ad_dev(){
		show("a development ad");
	}

	void show(string ad){
		if(purchase_succeeded.should_show_ads){
			Debug.Log(ad + " shows");
		}
	}

	public void buy_remove_ads(){
		if(!payment_accepted){
			Debug.Log("remove ads: not paid");
			return;
		}
		(FindObjectOfType(typeof(purchase_succeeded)) as purchase_succeeded).ads_purchased_CB();
	}
}
