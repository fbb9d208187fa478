using UnityEngine;
using UnityEngine.AI;

namespace CompleteProject
{
	public class EnemyShooting : MonoBehaviour
	{
		public int damagePerShot = 20;                  // The damage inflicted by each bullet.
		public float timeBetweenBullets = 0.15f;        // The time between each shot.
		public float range = 100f;                      // The distance the gun can fire.
		public GameObject Player;
		float timer;                                    // A timer to determine when to fire.
		Ray shootRay;                                   // A ray from the gun end forwards.
		RaycastHit shootHit;                            // A raycast hit to get information about what was hit.
		int shootableMask;                              // A layer mask so the raycast only hits things on the shootable layer.
		ParticleSystem gunParticles;                    // Reference to the particle system.
		LineRenderer gunLine;                           // Reference to the line renderer.
		AudioSource gunAudio;                           // Reference to the audio source.
		public Light faceLight;								// Reference to the light component.
		public GameObject ShootingOrigin;
		/// <summary>
		/// Effects are hidden once timer reaches 0.15 × 0.2 = 0.03 s after the last shot.
		/// </summary>
		float effectsDisplayTime = 0.2f;                    // The proportion of the timeBetweenBullets that the effects will display for.
		Vector3 Playerpos;
		private HealthScript EnemyHealth;

		
		void Awake ()
		{
			// Create a layer mask for the Shootable layer.
			shootableMask = LayerMask.GetMask ("Shootable");
			
			// Set up the references.
			this.EnemyHealth = transform.root.GetComponent <HealthScript> ();
			gunParticles = GetComponent<ParticleSystem> ();
			gunLine = GetComponent <LineRenderer> ();
			gunAudio = GetComponent<AudioSource> ();
		// An object named Player replaces the inspector value. Otherwise the assigned one is kept.
		if(GameObject.Find("Player"))
			{
				Player=GameObject.Find("Player");
			}
		}
		
		
		
		void Update ()
		{
			Playerpos = Player.transform.position;
			// The line end follows a point one unit above the player's position.
			Playerpos.y++;
			gunLine.SetPosition (1, Playerpos);
			if (GameObject.FindGameObjectWithTag ("Player")) {
			
				// The timer advances only while a Player-tagged object exists and this enemy is
				// alive.
				if (!this.EnemyHealth.isDead){
				
					// Uses the parent's height so the enemy turns around Y without tilting.
					transform.root.LookAt (new Vector3(Player.transform.position.x, transform.parent.position.y, Player.transform.position.z));

				timer += Time.deltaTime;
				}
						}
			
			if(timer >= timeBetweenBullets * effectsDisplayTime)
			{
				DisableEffects ();
						}
		}
		
		
		public void DisableEffects ()
		{
			// Disable the line renderer and the light.
			gunLine.enabled = false;
			faceLight.enabled = false;
			
		}


		public void EnemyShoot(){
			gunLine.SetPosition(1, shootHit.point);
			print ("Enemy is shooting");
			// Resetting the timer reopens the 0.03 s window in which the line and light stay
			// visible.
			timer = 0f;
			gunAudio.Play ();
			// Stopping first restarts the particle burst from its beginning.
			gunParticles.Stop ();
			gunParticles.Play ();
			gunLine.enabled = true;
			faceLight.enabled = true;
			gunLine.SetPosition(0, transform.position);	
			shootRay.origin = ShootingOrigin.transform.position;
			shootRay.direction = transform.forward;
			// Once the hero is dead no ray is cast, though sound and effects still play.
			if( !Player.GetComponent<HeroHealth>().Herodie){
				// Hits only the Shootable layer within range, which is 100 by default.
				if(Physics.Raycast (shootRay, out shootHit, range, shootableMask))
				{print ("Raycast"+shootHit.collider.gameObject.name);
					Debug.DrawRay (transform.position, shootRay.direction, Color.red);
					print ("Enemy RayCast Starts"+shootHit.transform.gameObject.tag);
					// Only objects tagged Player with a HeroHealth take damage, 5 per hit.
					if(shootHit.transform.gameObject.tag=="Player")
					{
						print ("Player hit");
						HeroHealth playerHealth = shootHit.transform.gameObject.GetComponent<HeroHealth> ();
						if(playerHealth != null)
						{
							print("Player Damage");
							playerHealth.TakeDamage (5f);
						}
					}
					
				}
				
				
			}
			}
			
		}
	}
