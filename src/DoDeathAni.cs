using UnityEngine;

public class DoDeathAni : MonoBehaviour {

	public static bool gameOver;

	//the player's animator in the death state ends the game
	void Update () {
		if (playerAni.anim.GetInteger ("playerAniState") == 99) {
			gameOver = true;
		}
	}
}
