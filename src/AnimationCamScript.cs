using UnityEngine;

public class AnimationCamScript : MonoBehaviour {
	GameManager GM;
	// Use this for initialization
	void Start () {
		// Requires an object named GameManager with a GameManager component in the scene.
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnAnimationComplete(){
		GM.StartAnimationDone();
	}
}
