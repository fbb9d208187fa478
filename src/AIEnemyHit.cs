using UnityEngine;

public class AIEnemyHit : MonoBehaviour {

	public float timeBetweenAttacks = 1f;
	Animator anim;
	float timer;

	void Awake () {
		anim = GetComponent<Animator> ();
		timer = timeBetweenAttacks;
	}

	void Update () {
		timer += Time.deltaTime;
	}

	/// <summary>
	/// Swings at most once per timeBetweenAttacks; the swing's damage is the weapon's WeaponHit.
	/// </summary>
	public void Attack () {
		if (enabled && timer >= timeBetweenAttacks) {
			timer = 0f;
			anim.SetTrigger ("Attack");
		}
	}
}
