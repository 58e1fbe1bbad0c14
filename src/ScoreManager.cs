using UnityEngine;

public class ScoreManager : MonoBehaviour {

	//the level reached; the score that raises it belongs to the rest of the game
	public static int currentLevel;

	//a new game starts at level 1
	void Start () {
		currentLevel = 1;
	}
}
