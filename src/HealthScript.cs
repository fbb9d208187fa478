/*
 * Tracks health for the player and for prisoner or civilian characters, shows it on a scaled
 * health bar object or on the player's UI slider, and runs their deaths. DecreaseHealth serves the
 * player and prisoners, while ApplyDamageCivil and die form a second damage path that scales the
 * same bar. Both paths play hit reactions that briefly pause the NavMeshAgent through coroutines.
 * A player death slows time, switches to the end camera and shows the fail screen. Other deaths
 * drop money, remove the minimap icon and report the kill to the enemy generator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class HealthScript : MonoBehaviour
{
	public float MaxHealth = 100f;
	public float currentHealth = 100f;
	public Animator anim;
	public GameObject Bar;
	/// <summary>
	/// Full Y scale of Bar, read in Start for non-player characters; damage is turned into a share
	/// of this height.
	/// </summary>
	float maxBarScale;
	public int noOfHitstoDie = 2;
	/// <summary>
	/// Shared by all instances and reset to zero by callGameComplete and callGameOver.
	/// </summary>
	public static int prisonerDeathCount = 0;
	public bool isDead;
	MyGameManager GM;
	Generate_Prisoner GP;
	public GameObject Money, moneyParticle;
	public NavMeshAgent nma;
	public GameObject forearm;
	public GameObject BloodParticle;
	/// <summary>
	/// Set on the first hit and never cleared in this class, so EnableAttacking runs only once per
	/// character.
	/// </summary>
	bool isHit;
	public Slider PlayerSlider;
	float decValue;
	
    // Use this for initialization
    void Start()
    {
		isDead = false;
		// Both lookups are optional; GP and GM stay null when these objects are absent, but later
		// code that uses them expects them to exist.
		if(GameObject.Find("EnemyGenerator"))
		{
			GP= GameObject.Find ("EnemyGenerator").GetComponent<Generate_Prisoner>();
		}

		if (GameObject.Find ("GameManager")) 
		{
			GM = GameObject.Find ("GameManager").GetComponent<MyGameManager> ();
		}

		anim = GetComponent<Animator>();
		// Must run before currentHealth is copied from MaxHealth, so the player starts at the
		// overridden 100.
		SetValueToDecreaseWRTLevels ();
		currentHealth = MaxHealth;
		if (gameObject.tag != "Player")
		{
			// The player uses PlayerSlider instead, so Bar is only read for other tags.
			maxBarScale = Bar.transform.localScale.y;
			SetScaleOfBar ();
		}
    }

	void SetValueToDecreaseWRTLevels()
	{
		if (gameObject.tag == "Player") 
		{
			MaxHealth = 100f;
			// Only the player gets these overrides; other tags keep their Inspector values.
			noOfHitstoDie =  30;
		} 
	}
    public void DecreaseHealth(float value)
    {
		currentHealth -= value;

		print("currentHealth"+currentHealth);
		print("HEALTH"+currentHealth);
		print("Getting HIt");
		PlayHitAnimation();

		PlayHitAnimation ();
		if (gameObject.tag == "Prisoner") 
		{
			
			// Death starts only when the bar is already empty as a hit lands, so the hit that
			// empties the bar only shrinks it and the next hit starts PrisonerDeath.
			if (Bar.transform.localScale.y <= 0f) {
				if (gameObject.tag == "Player") 
				{
					if (GP.CanDie) 
					{
						if (isDead == false) 
						{
							StartCoroutine (PrisonerDeath ());
						}
					}
				} 
				else 
				{
					if (isDead == false) 
					{
						StartCoroutine (PrisonerDeath ());
					}
				}
			} 
			else 
			{
				// Converts damage to bar height: 25 damage with MaxHealth 100 and a full scale of
				// 2 gives 0.5. The value is clamped to what remains, so the bar never goes below
				// zero.
				decValue = (value / MaxHealth) * maxBarScale;
				if (Bar.transform.localScale.y - decValue < 0) 
				{
					decValue = Bar.transform.localScale.y;
				}
				Bar.transform.localScale = new Vector3 (Bar.transform.localScale.x, Bar.transform.localScale.y - decValue, Bar.transform.localScale.z);
			}
		}
		else if(gameObject.tag == "Player")
		{
			// As with the bar, the slider is checked before it is updated, so death follows a hit
			// that lands once the slider already reads zero.
			if (PlayerSlider.value <= 0f) 
			{
				if (gameObject.tag == "Player") 
				{
					if (isDead == false) 
					{
						StartCoroutine (PrisonerDeath ());

					}
				} 
				else 
				{
					if (isDead == false) 
					{
						StartCoroutine (PrisonerDeath ());
					}
				}
			}
			else
			{
				// For example, 70 health out of 100 sets the slider to 0.7.
				PlayerSlider.value = currentHealth / MaxHealth;
			}
		}
		if (isHit == false) 
		{
			isHit = true;
			// After a two second delay, every Prisoner is sent after the Player.
			StartCoroutine (EnableAttacking ());
		}
    }

	void SetScaleOfBar()
	{
		// With a bar height of 1 and 2 hits to die this gives 0.5. DecreaseHealth and
		// ApplyDamageCivil later replace the value with one computed from the damage.
		decValue = Bar.transform.localScale.y / noOfHitstoDie;
	}

	public void PlayHitAnimation()
	{
		anim.SetBool ("GettingHit",true);
		// Started by name; it pauses the agent and clears GettingHit after 0.1 seconds.
		StartCoroutine ("DisableHitAnimation");
	}

	IEnumerator PrisonerDeath()
	{
		isDead = true;
		anim.SetBool("Pistol",false);
		anim.SetBool("PersonDead",true);
		if (gameObject.tag == "Player") 
		{
			print ("TIME SCALE CHANGED");
			// The WaitForSeconds below runs on scaled time, so at 0.3 the 2.5 second wait lasts
			// about 8.3 real seconds.
			Time.timeScale = 0.3f;
			GameObject.Find ("UIManager").GetComponent<UIManager> ().GameplayUI.SetActive (false);
			GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().Attack1Up ();
			GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().AttackWeaponUp ();
			// The main camera is turned off and the EndCam child of the Player object takes over.
			Camera.main.gameObject.SetActive (false);
			GameObject.Find ("Player").gameObject.transform.FindChild ("EndCam").gameObject.SetActive (true);
			callGameOver();
		}
		// Disabled before the wait, so the dying character stops colliding during its death
		// animation.
		if (gameObject.GetComponent<CapsuleCollider> () && gameObject.tag != "Player") 
		{
			gameObject.GetComponent<CapsuleCollider> ().enabled = false;
		}
		yield return new WaitForSeconds (2.5f);
		if (gameObject.tag != "Player") 
		{
			// Removes the bar's parent object together with the bar, then reports the kill to the
			// generator.
			Destroy (Bar.transform.parent.gameObject);
			gameObject.GetComponent<AIEnemyHit> ().enabled = false;
			print ("Ye margaya Bandaaaa!");
			GP.EnemyKillCount ();
			if (GetComponent<bl_MiniMapItem> ()) 
			{
				GetComponent<bl_MiniMapItem> ().DestroyItem (true);
				print ("Destroyed minimap item civillian");
			}
			if (Money) {
				Money.SetActive (true);
				// Money is unparented from the character and shown, and a new particle effect is
				// attached to it as a child.
				Money.transform.parent = null;
				GameObject go=Instantiate (moneyParticle, Money.transform.position, Money.transform.rotation);
				go.transform.parent = Money.transform;
			}
		}

	}
		/// <summary>
		/// Entry point for a level win; like callGameOver, it resets the shared death count and
		/// stops all attackers before showing the result panel.
		/// </summary>
		public void callGameComplete()
		{
			print ("LEVELSUCCESS");
			prisonerDeathCount = 0;
			GameObject.Find ("UIManager").GetComponent<UIManager> ().RadarCam.SetActive (false);
			StopPrisonersAttacking ();
			GameObject.Find ("Audios").transform.FindChild ("LevelSuccessSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("UIManager").GetComponent<UIManager> ().ShowLevelSuccess ();
		}

		void callGameOver()
		{
			prisonerDeathCount = 0;
			StopPrisonersAttacking ();
			GameObject.Find ("UIManager").GetComponent<UIManager> ().ShowLevelFail ();
		}

	IEnumerator EnableAttacking()
	{
		yield return new WaitForSeconds (2f);
		// Runs once the delay ends; characters without NavAgentMove are skipped.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag ("Prisoner")) {
			if (GameObject.Find ("Player")) {
				if (go) {
					if (go.GetComponent<NavAgentMove> ()) {
						go.GetComponent<NavAgentMove> ().FollowObject = GameObject.Find ("Player");
						go.GetComponent<NavAgentMove> ().enabled = true;
					}
				}
			}
		}
	}

	void StopPrisonersAttacking()
	{
		// Requires an object tagged Player in the scene.
		if (GameObject.FindGameObjectWithTag ("Player").GetComponent <NavAgentMove> ()) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent <NavAgentMove> ().enabled = false;
		}
		foreach (GameObject go in GameObject.FindGameObjectsWithTag ("Prisoner")) {
			if (go.GetComponent<AIEnemyHit> ()) {
				go.GetComponent<AIEnemyHit> ().enabled = false;
			}
		}
	}

	IEnumerator DisableHitAnimation()
	{
		// The agent is enabled before Stop is called on it; Resume follows the 0.1 second pause.
		nma.enabled = true;
		if (nma.enabled == true) {
			nma.Stop ();
		}
		yield return new WaitForSeconds (0.1f);
		anim.SetBool ("GettingHit", false);
		nma.enabled = true;
		if (nma.enabled == true) {
			nma.Resume ();
		}
	}

	IEnumerator StopnPlayNMA()
	{
		// Same pause as DisableHitAnimation but lasting two seconds; it is used by the civilian
		// damage path.
		nma.enabled = true;
		if (nma.enabled == true) {
			nma.Stop ();
		}
		yield return new WaitForSeconds (2f);
		// A character that died meanwhile keeps the agent that die() turned off.
		nma.enabled = !isDead;
		if (nma.enabled == true) {
			nma.Resume ();
		}
	}

	void GetBloodEffects()
	{
		// Spawns the effect two units above the character's origin and removes it after three
		// seconds.
		Vector3 bloodPos = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);
		GameObject bloodGO = Instantiate(BloodParticle, bloodPos, transform.rotation);
		Destroy(bloodGO, 3);
	}

	public void ApplyDamageCivil(float damage)
	{
		// The exact comparison with 100 detects the first hit on a full-health character, which
		// then follows GM.HERO[1].
		if(currentHealth==100f)
		{
			if(GetComponent<NavAgentMove>())
			{
				GetComponent<NavAgentMove> ().FollowObject=GM.HERO[1];
			}
			print("Health is 100");
		}
		// Called on every hit, even after death, and needs the EnemyGenerator object found in
		// Start.
		GP.SetEnemyTarget ();
		if (currentHealth > 0f) {
			if (currentHealth > 0f) {
				currentHealth -= damage;
				GetBloodEffects ();
				anim.SetTrigger ("GetHit");
				StartCoroutine(StopnPlayNMA());
				print ("Maara" + currentHealth);
			}
			// Health below 1 counts as dead: 10 health hit for 9.5 leaves 0.5 and calls die.
			if (currentHealth < 1f) {
				die ();
				anim.SetBool ("Pistol", false);
				print ("Maar dala" + currentHealth);
			}
			print ("in civil damage");

			// The bar shrinks the same way as in DecreaseHealth, including on the killing hit.
			decValue = (damage / MaxHealth) * maxBarScale;
			if (Bar.transform.localScale.y - decValue < 0) {
				decValue = Bar.transform.localScale.y;
			}
			Bar.transform.localScale = new Vector3 (Bar.transform.localScale.x, Bar.transform.localScale.y - decValue, Bar.transform.localScale.z);
		}
	}

	void die()
    {
        // The isDead guard turns repeat calls, and calls after PrisonerDeath, into no-ops.
        if (!isDead)
        {
			isDead = true;
			anim.SetBool ("Walking", false);
			anim.SetFloat ("AxisY", 0);
			print ("Walking false and Died!");
			anim.SetBool ("Dead", true);
			anim.SetBool("PersonDead",true);
            if (GetComponent<AIEnemyHit>())
            {
                GetComponent<AIEnemyHit>().enabled = false;
            }
			if (GetComponent<NavAgentMove>()) 
			{
				GetComponent<NavAgentMove>().enabled = false;
			}

			if (GetComponent<NavMeshAgent>()) 
			{
				GetComponent<NavMeshAgent>().enabled = false;
			}
			if(Money)
			{
				Money.SetActive (true);
				Money.transform.parent = null;
				GameObject go=Instantiate (moneyParticle, Money.transform.position, Money.transform.rotation);
				go.transform.parent = Money.transform;
			}
			print ("Die method mai hai");

			if (forearm)
			{
				if(forearm.GetComponent<SphereCollider>())
				{
					forearm.GetComponent<SphereCollider> ().enabled = false;
				}
				if (forearm.GetComponent<WeaponHit> ()) 
				{
					forearm.GetComponent<WeaponHit> ().enabled = false;
				}
				if (GetComponent<AIEnemyHit> ())
				{
					GetComponent<AIEnemyHit> ().enabled = false;
				}
			}
			if (GetComponent<NavMeshAgent> ()) 
			{
				GetComponent<NavMeshAgent> ().speed = 0f;
			}
			// Expects a CapsuleCollider on the character.
			GetComponent<CapsuleCollider> ().enabled = false;
			
            if (GetComponent<bl_MiniMapItem>())
            {
                GetComponent<bl_MiniMapItem>().DestroyItem(true);
				print("Destroyed minimap item civillian");
            }
			GP.EnemyKillCount ();
			// The body stays for 15 seconds before it is removed.
			Destroy(gameObject, 15f);
        }
       
    }
}
