/*
 * Moves a NavMeshAgent to clicked ground points or, when police is set, after FollowObject, and
 * drives the walking animation. Once the agent stops within stopping distance of its target, it
 * faces the target and calls AIEnemyHit.Attack every frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavAgentMove : MonoBehaviour
{
    private NavMeshAgent agent; 
    public GameObject FollowObject;
    public bool police;
    private Animator anim;
    private AIEnemyHit enemyHit;
    public GameObject[] Wheels;
    public bool FollowObjectStart;

	void Start ()
    {
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        enemyHit = GetComponent<AIEnemyHit>();
		if (FollowObjectStart == true) 
		{
			print ("Follow Hero start");
			// Requires an object named Player when FollowObjectStart is set.
			FollowObject = GameObject.Find ("Player").gameObject;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (police == false)
		{
			if (Input.GetMouseButtonDown(0))
			{
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// Any collider under the cursor becomes the destination.
				if (Physics.Raycast(ray, out hit))
				{
					agent.SetDestination(hit.point);
				}
			}
		}
		else if (police == true)
		{
			if (FollowObject && agent.enabled == true)
			{
				agent.SetDestination(FollowObject.transform.position);
			}
		}

        if (FollowObject)
        {
            // Zero velocity and a distance within stoppingDistance count as arrival; otherwise the
            // walking animation plays.
            if (agent.velocity.magnitude <= 0 && Vector3.Distance(FollowObject.transform.position, gameObject.transform.position) <= agent.stoppingDistance)
            {
                if (FollowObject)
                {
                    transform.LookAt(FollowObject.transform);
                }
				// Reaching an object named Gangster switches the target to the Player and retags
				// this character as Prisoner, so searches for prisoners include it from then on.
				if (FollowObject.name == "Gangster") 
				{
					print ("IT IS GANGSTER");
					FollowObject = GameObject.FindWithTag ("Player");
					gameObject.tag = "Prisoner";
				}
                anim.SetBool("Walking", false);
                anim.SetFloat("AxisY", 0);
                enemyHit.Attack();
            }
            else
            {
                anim.SetBool("Walking", true);
                anim.SetFloat("AxisY", 1);
            }
        }
    }
}
