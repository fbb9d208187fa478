using UnityEngine;

public class GameManager : MonoBehaviour {

	public GameObject GameplayUI;

	// The intro camera has ended: play begins.
	public void StartAnimationDone () {
		GameplayUI.SetActive (true);
	}
}
