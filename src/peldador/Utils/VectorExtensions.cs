/*
 * Vector math helpers: squared distance, which avoids a square root when only comparing, and
 * direction angle.
 */
using UnityEngine;

namespace peldador.Utils
{
	public static class VectorExtensions
	{
		public static float GetDistanceSquared(Vector2 v1, Vector2 v2)
		{
			// For example, (0,0) and (3,4) give 25.
			return Mathf.Pow(v1.x - v2.x , 2) + Mathf.Pow( v1.y - v2.y , 2);
		}
		
		public static float GetDistanceSquared(Vector3 v1, Vector3 v2)
		{
			return Mathf.Pow(v1.x - v2.x , 2) + Mathf.Pow( v1.y - v2.y , 2) + Mathf.Pow(v1.z - v2.z , 2);
		}

		public static float GetAngle(this Vector2 vector)
		{
			// Returns radians in the range -π to π, measured from +x toward +y, so (0,1) gives
			// π/2.
			return Mathf.Atan2(vector.y, vector.x);
		}
	}
}
