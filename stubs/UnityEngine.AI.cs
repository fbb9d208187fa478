// A plain stand-in of Unity's navigation (UnityEngine.AI): no navigation mesh, the agent walks straight
// toward its destination.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public Vector3 velocity { get; private set; }
		Vector3 destination;
		bool hasPath, stopped;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		public void Stop ()
		{
			stopped = true;
		}

		public void Resume ()
		{
			stopped = false;
		}

		/// <summary>
		/// Moves at its speed each frame and halts at stoppingDistance; velocity is this frame's
		/// movement per second.
		/// </summary>
		void Update ()
		{
			Vector3 way = destination - transform.position;
			float step = hasPath && !stopped ? System.MathF.Min (speed * Time.deltaTime, way.magnitude - stoppingDistance) : 0f;
			velocity = step > 0f ? way.normalized * (step / Time.deltaTime) : Vector3.zero;
			transform.position = transform.position + way.normalized * System.MathF.Max (step, 0f);
		}
	}
}
