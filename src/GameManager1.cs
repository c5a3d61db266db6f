/*
 * Static flags shared by every scene; sound_manager stays silent while isSoundMute is true.
 */
using UnityEngine;

public class GameManager1 : MonoBehaviour {

	public static bool make_weapon_selection;

	public static bool isMusicMute;

	public static bool isSoundMute;
}
