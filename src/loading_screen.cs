/*
 * Loads the scene whose index the text gives, e.g. "1".
 */
using UnityEngine;

public class loading_screen : MonoBehaviour {

	public void start_loading(string scene){

		Application.LoadLevel(int.Parse(scene));
	}
}
