using UnityEngine;

public class PolicePrefatHit : MonoBehaviour {
	GameObject FollowObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 /// <summary>
	 /// Only non-player targets are followed; a player target leaves the nav agent untouched and
	 /// disabled.
	 /// </summary>
	 public void StartHit (GameObject followObj) {
		if(followObj.tag !="Player"){
			GetComponent <NavAgentMove> ().FollowObject = followObj;
		GetComponent <NavAgentMove> ().enabled = true;
		}
	 }
}
