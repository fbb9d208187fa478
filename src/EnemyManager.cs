/*
 * Spawns a copy of the enemy prefab every spawnTime seconds at a random spawn point, skipping a
 * spawn while the hero's health is zero or below.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
	public HeroHealth playerHealth;       
	public GameObject enemy;                
	public Transform[] spawnPoints;          
	public float spawnTime = 3f;            

	void Start ()
	{
		InvokeRepeating ("Spawn", spawnTime, spawnTime);
	}


	void Spawn ()
	{
		
		if(playerHealth.currentHealth <= 0f)
		{
			return;
		}
		
		// The int overload of Range excludes its maximum, so with 4 spawn points the index is 0 to
		// 3.
		int spawnPointIndex = UnityEngine.	Random.Range (0, spawnPoints.Length);

		Instantiate (enemy, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
	}
}
