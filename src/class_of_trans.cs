using UnityEngine;

public class class_of_trans : MonoBehaviour {

	/// <summary>
	/// throw_skeet indexes this array by spawn id to find its end point.
	/// </summary>
	public  Transform[] trasn;

	// Use this for initialization
	void Start () {
	
	}
	
}
