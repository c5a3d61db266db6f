// Stand-in for the phone's share sheet: it prints the link that the game hands it.
using UnityEngine;

public class Share : MonoBehaviour {

	public void share_game(){
		Debug.Log("share sheet: " + links.rate_us_link);
	}
}
