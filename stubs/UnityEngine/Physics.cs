// Stand-in for Unity's engine: Physics (nothing is ever hit), Ray, RaycastHit, Collider, LayerMask.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask;
			mask.value = intVal;
			return mask;
		}
	}

	public static class Physics
	{
		/// <summary>There is no collision world: always false.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
