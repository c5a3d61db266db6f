// Stand-in for the third-party character controller's free-climb action: only what the game calls.
using UnityEngine;

namespace Invector.CharacterController.Actions {

	public class vFreeClimb : MonoBehaviour {

		public bool is_climbing;

		public void action_climb(){
			is_climbing = true;
			Debug.Log(gameObject.name + " starts climbing");
		}
	}
}
