/*
 * The chosen language, kept as one static number shared across scenes.
 */
using UnityEngine;

public class language_changer : MonoBehaviour {

	public static int language_number;
}
