using UnityEngine;

public class AnnouncementManager : MonoBehaviour {

	//0 for none, nonzero while a new power's announcement is pending
	public static int powerAnnouncement;
}
