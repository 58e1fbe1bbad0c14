using UnityEngine;

public class GameOver : MonoBehaviour {

	public static bool displayGameOver;

	//brings up the game over page once the game has ended
	void Update () {
		if (DoDeathAni.gameOver) {
			displayGameOver = true;
		}
	}
}
