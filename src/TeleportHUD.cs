using UnityEngine;

public class TeleportHUD : MonoBehaviour {

	//set by PlayerController on a teleport boost
	public static bool playNotification;
}
