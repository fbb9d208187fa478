/*
 * Cycles the Animator through four random idle flags while this object's NavAgentMove is disabled,
 * then clears them all and turns itself off once the agent is enabled.
 */
using UnityEngine;

public class RandomIdleAnim : MonoBehaviour {
	
	int lastIndex = 1;
	
	/// <summary>
	/// Starting at 5 makes the first switch come after about 5 seconds; later switches come about
	/// every 10.
	/// </summary>
	float currentTime = 5f;
	void Start () {
	
	}
	
	void FixedUpdate () {
		
		if(!gameObject.GetComponent <NavAgentMove > ().enabled){
			if(currentTime<= 10f){
					currentTime += Time .fixedDeltaTime;
				}else{
					currentTime =0f;
					gameObject.GetComponent <Animator > ().SetBool ("RandomIdle"+lastIndex,false);
					// Range(1,5) gives 1 to 4, the idles that the reset branch clears.
					lastIndex = Random.Range (1,5);
					gameObject.GetComponent <Animator > ().SetBool ("RandomIdle"+lastIndex,true);
				}
		}else{
			gameObject.GetComponent <Animator > ().SetBool ("RandomIdle"+1,false);
			gameObject.GetComponent <Animator > ().SetBool ("RandomIdle"+2,false);
			gameObject.GetComponent <Animator > ().SetBool ("RandomIdle"+3,false);
			gameObject.GetComponent <Animator > ().SetBool ("RandomIdle"+4,false);
			this.enabled = false;
		}
	}
}
