/*
 * Writes the PlayerPrefs integer under key, total_coins by default, into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_values : MonoBehaviour {

	public string key = "total_coins";

	public void show(){

		GetComponent<Text>().text = PlayerPrefs.GetInt(key).ToString();
	}
}
