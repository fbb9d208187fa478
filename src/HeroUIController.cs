/*
 * Clears the hero animator's two attack bools, one per method.
 */
using UnityEngine;

public class HeroUIController : MonoBehaviour {

	public Animator HeroAnim;

	public void Attack1Up () {
		HeroAnim.SetBool ("Attack1", false);
	}

	public void AttackWeaponUp () {
		HeroAnim.SetBool ("AttackWeapon", false);
	}
}
