using UnityEngine;

public class read_date : MonoBehaviour {

	// False in a release build.
	public static bool dev_release = false;
}
