using UnityEngine;

/// <summary>
/// Holds destination transforms that are assigned in the Inspector.
/// </summary>
public class dest_positions : MonoBehaviour {

	public Transform[] dest_pos;

	// Use this for initialization
	void Start () {
	}

}
