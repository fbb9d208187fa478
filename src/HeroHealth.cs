using UnityEngine;

/// <summary>
/// The hero's health is HealthScript's "Player" branch.
/// </summary>
public class HeroHealth : HealthScript {

	public bool Herodie {
		get { return isDead; }
	}

	public float CurrentHealth {
		get { return currentHealth; }
	}

	public void TakeDamage (float damage) {
		DecreaseHealth (damage);
	}
}
