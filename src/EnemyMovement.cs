/*
 * Each frame steers this object's NavMeshAgent toward the object tagged Player, which is found
 * once in Awake.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
	Transform player ;               
	UnityEngine.AI.NavMeshAgent nav;    

	void Awake ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		nav = GetComponent<UnityEngine.AI.NavMeshAgent> ();
	}


	void Update ()
	{
		nav.SetDestination (player.position);
	}
}
