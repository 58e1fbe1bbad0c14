using UnityEngine;

public class StormController : MonoBehaviour {

	public static bool stormActive;

	//clears the storm: hides every child object
	public void DoStormChildList () {
		foreach (Transform child in transform) {
			child.gameObject.SetActive (false);
		}
	}
}
