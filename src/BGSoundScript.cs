using UnityEngine;

public class BGSoundScript : MonoBehaviour {
	
	public static BGSoundScript instance;
	
	void Awake ()
	{
		// Marked persistent before the duplicate check, so the first instance survives scene loads
		// and later copies destroy themselves.
		DontDestroyOnLoad(this);
		if (instance == null) {
			instance = this;
		} else {
			Destroy(gameObject);
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
