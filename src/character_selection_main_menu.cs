/*
 * Shows one character from the array by hiding every entry first, then activating the one at the
 * chosen index.
 */
using UnityEngine;
using UnityEngine.UI;

public class character_selection_main_menu : MonoBehaviour {

    public GameObject[] characters;

    public void make_character_on(int id){
        off_all_characters();
        // An out-of-range id throws here, after every character has already been hidden.
        characters[id].SetActive(true);
    }

    public void off_all_characters(){
        foreach (GameObject character in characters)
        {
            character.SetActive(false);
        }
    }
}
