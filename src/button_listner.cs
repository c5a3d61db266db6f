using UnityEngine;
using Invector.CharacterController.Actions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

    public class button_listner : MonoBehaviour {

    GameObject player_selected;
    vFreeClimb climb_script;

    public void assign_player_climb_listner(GameObject player){
        player_selected = player;
        climb_script = player_selected.GetComponent<vFreeClimb>();
        // Removed first, so repeated calls leave one listener and one click climbs once.
        this.GetComponent<Button>().onClick.RemoveListener(climb_script.action_climb);
        this.GetComponent<Button>().onClick.AddListener(climb_script.action_climb);
    }
}
