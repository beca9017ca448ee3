// Stand-in for Unity's navigation (not Unity itself): the nav-mesh is flat walkable ground at
// height 0, so every point on it is reached by a straight, complete path.
namespace UnityEngine.AI
{
	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public class NavMeshPath
	{
		public NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;

		internal static Vector3 Ground(Vector3 p) => new Vector3(p.x, 0f, p.z);

		/// <summary>Finds the nearest ground point within maxDistance of sourcePosition.</summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = Ground(sourcePosition) };
			return System.Math.Abs(sourcePosition.y) <= maxDistance;
		}
	}

	/// <summary>Moves its object toward its destination each frame at its speed.</summary>
	public class NavMeshAgent : Behaviour
	{
		bool hasPath;
		Vector3 target;
		public float speed = 3.5f, acceleration = 8f;
		public bool isStopped, autoRepath = true;
		public NavMeshPath path = new NavMeshPath();

		public Vector3 destination { get => target; set => SetDestination(value); }

		public bool SetDestination(Vector3 point)
		{
			target = NavMesh.Ground(point);
			hasPath = CalculatePath(target, path);
			return hasPath;
		}

		public bool CalculatePath(Vector3 targetPosition, NavMeshPath navPath)
		{
			navPath.status = NavMeshPathStatus.PathComplete;
			return true;
		}

		public void ResetPath() => hasPath = false;

		internal void Move(float deltaTime)
		{
			if (hasPath && !isStopped) transform.position = Vector3.MoveTowards(transform.position, target, speed * deltaTime);
		}
	}
}
