using UnityEngine;

public class MyGameManager : MonoBehaviour {

	// HERO[0] is the camera rig with SmoothFollow, HERO[1] the hero; MYCAR[1] carries the car's
	// RigidbodyPause.
	public GameObject[] HERO;
	public GameObject[] MYCAR;
	public GameObject JewelleryShop, EnemyGenerator, MapAncor;
	public int CurrentLevel;

	void Awake () {
		// LevelSelectionSMR stores the chosen level before it loads this scene.
		CurrentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
	}
}
