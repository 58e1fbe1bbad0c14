using UnityEngine;

public class Timer : MonoBehaviour {

	//the frame's length in frames at 60 fps: 1 at sixty frames a second, 0 while time is frozen
	public static float DeltaTimeMod {
		get { return Time.deltaTime * 60; }
	}
}
