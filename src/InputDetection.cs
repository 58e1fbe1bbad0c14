using UnityEngine;

public class InputDetection : MonoBehaviour {

	//virtual button names
	public static string Teleport = "Teleport", SpikePits = "SpikePits", FirePit = "FirePit", Storm = "Storm",
		Shield = "Shield", Pause = "Pause", Next = "Next", Back = "Back", Restart = "Restart";
	//1 while a PS4 pad ("Wireless Controller") is connected, else 0
	public static int PS4_Controller;
}
