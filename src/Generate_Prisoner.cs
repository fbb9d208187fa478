using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Disabled until the brief's OK; then it spawns one prisoner at each spawn point. It also counts the
/// kills that complete the level.
/// </summary>
public class Generate_Prisoner : MonoBehaviour {

	public GameObject Prisoner;
	public Transform[] SpawnPoints;
	public GameObject Target;
	public int KillsToComplete;
	public bool CanDie;
	List<GameObject> prisoners = new List<GameObject> ();

	void Start () {
		foreach (Transform point in SpawnPoints) {
			prisoners.Add (Instantiate (Prisoner, point.position, point.rotation));
		}
	}

	public void SetEnemyTarget () {
		foreach (GameObject prisoner in prisoners) {
			if (prisoner && prisoner.GetComponent<PolicePrefatHit> ()) {
				prisoner.GetComponent<PolicePrefatHit> ().StartHit (Target);
			}
		}
	}

	public void EnemyKillCount () {
		HealthScript.prisonerDeathCount++;
		if (HealthScript.prisonerDeathCount == KillsToComplete) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().callGameComplete ();
		}
	}
}
