using UnityEngine;

public class AnimationCompleteMethods : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCraneCamAnimComplete(){
		GameObject.Find("GameManager").GetComponent<ShipGameManager>().StartBtnPressed();
		Destroy(this.gameObject);
	}
}
