/*
 * Two public float values and no behaviour of its own.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {

	public float noiseX;

	public float noiseY;
}
