using UnityEngine;

/// <summary>
/// The splashes (nine or more) and the blood that WeaponHit shows on a hit.
/// </summary>
public class AssignPArticleList : MonoBehaviour {

	public GameObject[] particlesList;
	public GameObject bloodParticle;
}
