using UnityEngine;



public class EnemyShootingAttack : MonoBehaviour
{
	public Animator anim;	
	GameObject player ;                   // Reference to the player game object.
	HealthScript EnemyHealth;              // Reference to this enemy's health.
	bool playerInRange;                         // Whether player is within the trigger collider and can be attacked.
	float timer;                                // Timer for counting up to the next attack.

	MyGameManager GM;
	public float timeBetweenAttacks = 0.5f;     // The time in seconds between each attack.
	public int attackDamage =10;               // The amount of health taken away per attack.
	public CompleteProject.EnemyShooting EnemyShoots;

	void Awake ()
	{
		// Setting up the references.
		player = GameObject.FindGameObjectWithTag ("Player");
		// Requires an object named GameManager in the scene.
		GM= GameObject.Find ("GameManager").GetComponent<MyGameManager> ();
		anim = transform.root.GetComponent<Animator>();
		// EnemyShoots must be assigned in the inspector, since this only re-reads the component
		// from it.
		EnemyShoots=EnemyShoots.GetComponent<CompleteProject.EnemyShooting>();
		// AxisY is 1 while walking and 0 while in range.
		anim.SetFloat ("AxisY",1);
		this.EnemyHealth = transform.root.GetComponent <HealthScript> ();
	}


	void OnTriggerEnter (Collider other)
	{
		// If the entering collider is the player...
		print ("Trigger Enter tag : "+other.tag);
		// The player counts as in range only if HERO[1] is alive at the moment of entering.
		if(other.gameObject.tag == "Player" && GM.HERO[1].GetComponent<HeroHealth>().Herodie==false){
			print ("Player in Range!");
			anim.SetFloat ("AxisY",0);
			anim.SetBool("Pistol",true);
			// The agent halts 7 units short while shooting. Exit resets this to 0.
			transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance=7;
			playerInRange = true;
		}
	}


	void OnTriggerExit (Collider other)
	{
		// If the exiting collider is the player...
		if(other.gameObject.tag == "Player")
		{
			print ("Player not in Range!");
			// ... the player is no longer in range.
			anim.SetBool("Pistol",false);
			playerInRange = false;
			transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance=0;
			anim.SetFloat ("AxisY",1);
		}
	}
	
	
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed step. With a 0.02 s step, 0.5 s is 25
	/// steps.
	/// </summary>
	void FixedUpdate ()
	{
		// Add the time since Update was last called to the timer.
		timer += Time.deltaTime;
		// If the timer exceeds the time between attacks, the player is in range and this enemy is alive...
		if(timer >= timeBetweenAttacks && playerInRange && !this.EnemyHealth.isDead){
		
				EnemyShoots.EnemyShoot();
				print("Enemy Shooting Starts");
				// ... attack.
				Attack ();
		}
	}

	void Attack ()
	{
		// Reset the timer.
		timer = 0f;

	}
}
