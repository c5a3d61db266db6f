/*
 * Forwards the player's contacts to the objects tagged "ingamegui" and "gun" by message: it
 * registers with the gun, signals level completion on a "Finish" trigger, and signals crouch
 * events.
 */
using UnityEngine;

public class Check_Complete_game : MonoBehaviour {

	private bool once=true;

    void Start()
    {
        GameObject.FindGameObjectWithTag("gun").SendMessage("assign_player_climb_listner", gameObject, SendMessageOptions.DontRequireReceiver);
    }

    void OnEnable()
    {
        once = true;

        // Start runs only once, so the registration is repeated here each time the object is
        // re-enabled.
        GameObject.FindGameObjectWithTag("gun").SendMessage("assign_player_climb_listner", gameObject, SendMessageOptions.DontRequireReceiver);
    }


	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Finish") {
			once = false;
			GameObject.FindGameObjectWithTag("ingamegui").SendMessage("level_complete");
		}else if (col.gameObject.tag == "Crouch") {
            GameObject.FindGameObjectWithTag("ingamegui").SendMessage("Cruoch_trigger");
        }
	}

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Crouch")
        {
            GameObject.FindGameObjectWithTag("ingamegui").SendMessage("Cruoch_trigger_Enter");
        }
        else
        {
            // Any collision with a non-"Crouch" object sends the exit message, whatever it is.
            GameObject.FindGameObjectWithTag("ingamegui").SendMessage("Cruoch_trigger_Exit");
        }
    }
}
