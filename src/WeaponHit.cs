/*
 * Deals melee damage when a weapon's trigger touches a target during a swing flagged by the root's
 * IsHittingScript. Start picks the damage from the root tag, OnTriggerEnter applies one hit per
 * contact, and OnTriggerExit re-arms the weapon.
 */
using UnityEngine;
using System.Collections;

public class WeaponHit : MonoBehaviour {
	AIEnemyHit parentHit;
	bool CanHit=true;
	GameObject _particleList;
	public GameObject[] particlesList;
	public bool hasBat;
	float healthDecValue = 10f;
	// Use this for initialization
	void Start () {
		_particleList = GameObject.Find("ParticleList");
		// Damage depends on the root tag: prisoner 10 or 20 with a bat, player 30 or 40 with a
		// bat; other roots keep 10.
		if(gameObject.transform.root.tag =="Prisoner"){
			parentHit = GetComponentInParent <AIEnemyHit > ();
			if(hasBat){
				healthDecValue = 20f;
			}else{
				healthDecValue = 10f;
			}
			
		}else
		if(gameObject.transform.root.tag =="Player"){
			if(hasBat){
				healthDecValue = 40f;
			}else{
				healthDecValue = 30f;
			}
		} 
	}
	void OnTriggerEnter(Collider CollisionObject){

		// Only non-player weapons hurt HeroHealth targets. Clearing isHitting after the hit also
		// keeps the Enemy branch below from firing in the same call.
		if( transform.root.gameObject.tag !="Player" && CollisionObject.GetComponent <HeroHealth> () && gameObject.transform.root.GetComponent <IsHittingScript>().isHitting && CanHit){
			CollisionObject.GetComponent <HeroHealth> ().TakeDamage(healthDecValue);
			 
			gameObject.transform.root.GetComponent <IsHittingScript>().isHitting = false;
			CanHit = false;
			if(CollisionObject.GetComponent <HeroHealth>().CurrentHealth ==0){
				
				print("Enemy Stop Hit");
			}
		}

		// Enemy targets always take a fixed 25, whatever healthDecValue is, and get a blood
		// effect.
		if(CollisionObject.tag =="Enemy" && gameObject.transform.root.GetComponent <IsHittingScript>().isHitting && CanHit){
			CanHit = false;
			CollisionObject.GetComponent <HealthScript>().ApplyDamageCivil(25f);
			gameObject.transform.root.GetComponent <IsHittingScript>().isHitting = false;
			
			GettingHitEffect(CollisionObject);
		}
	}
	void OnTriggerExit(Collider CollisionObject){
		// CanHit stays false from a landed hit until the weapon leaves a trigger, so one swing
		// cannot land twice while it overlaps.
		if(	CanHit == false ){
					  CanHit = true;
				}
	}
	IEnumerator StopHit(GameObject GO){
		

		yield return new WaitForSeconds(.7f);
		if(GO.GetComponent <Animator >()){
			GO.GetComponent <Animator >().SetBool("GettingHit",false);
		}
	}
	void GettingHitEffect(Collider col){
		print("Instantiate Blood");
	    Vector3 newPos = new Vector3(col.transform.position.x,col.transform.position.y + 2,col.transform.position.z);
		// Random.Range with ints excludes the upper bound, so indexes 0 to 8 are picked and the
		// list needs at least nine entries. Both effects spawn 2 units above the target and are
		// destroyed after 3 seconds.
		GameObject newSplash =_particleList.GetComponent <AssignPArticleList>().particlesList[Random.Range (0,9)].gameObject;
		GameObject newBlood = _particleList.GetComponent <AssignPArticleList>().bloodParticle;
		var splashObj = Instantiate ( newSplash, newPos, col.transform.rotation);
		var bloodObj = Instantiate ( newBlood, newPos, col.transform.rotation);
		Destroy(splashObj,3);
		Destroy(bloodObj,3);
	}
}
