/*
 * Static vector helpers for the table plane: flattening to XZ, perpendicular components, snapping
 * tiny components to zero, predicting the cue ball's velocity after its first sphere-cast hit, and
 * clamping a point inside a scaled box. All thresholds share Epsilon, 0.0001.
 */
using UnityEngine;

/// <summary>
/// 向量计算
/// </summary>
public static class VectorOperator
{
	private const float Epsilon = 0.0001f;

	/// <summary>
	/// 投影到XZ平面；keepLength 时保持原来的长度
	/// </summary>
	public static Vector3 getProjectXZ(Vector3 v, bool keepLength)
	{
		Vector3 result = new Vector3(v.x, 0f, v.z);
		// Skips rescaling a near-vertical vector, whose flattened part has no usable direction;
		// e.g. (3,4,0) flattens to (3,0,0) and with keepLength becomes (5,0,0).
		if (keepLength && result.sqrMagnitude > Epsilon * Epsilon)
		{
			result = result.normalized * v.magnitude;
		}
		return result;
	}

	/// <summary>
	/// v 中垂直于 normal 的方向（单位向量），v 和 normal 平行时为零
	/// </summary>
	public static Vector3 getPerpendicularToVector(Vector3 normal, Vector3 v)
	{
		Vector3 n = normal.normalized;
		// Removes the component of v along the unit normal; e.g. normal (0,1,0) and v (2,3,0)
		// leave (2,0,0), returned as (1,0,0).
		Vector3 result = v - Vector3.Dot(v, n) * n;
		if (result.sqrMagnitude < Epsilon * Epsilon)
		{
			return Vector3.zero;
		}
		return result.normalized;
	}

	/// <summary>
	/// 很小的分量当作零
	/// </summary>
	public static Vector3 ApproxiateZero(Vector3 v)
	{
		return new Vector3((Mathf.Abs(v.x) < Epsilon) ? 0f : v.x, (Mathf.Abs(v.y) < Epsilon) ? 0f : v.y, (Mathf.Abs(v.z) < Epsilon) ? 0f : v.z);
	}

	/// <summary>
	/// 母球以 velocityXZ 从 position 出发，算出碰撞后母球的速度；碰到球时给出被碰球的速度和碰撞体
	/// rotationX 为左右塞，碰库后改变母球的方向
	/// </summary>
	public static Vector3 getBallVelocity(float radius, Vector3 velocityXZ, Vector3 position, int mask, float maxDistance, ref Vector3 hitBallVelocity, ref Collider hitCollider, float rotationX)
	{
		hitBallVelocity = Vector3.zero;
		if (velocityXZ.sqrMagnitude < Epsilon * Epsilon)
		{
			return Vector3.zero;
		}
		RaycastHit hitInfo;
		if (!Physics.SphereCast(new Ray(position, velocityXZ.normalized), radius, out hitInfo, maxDistance, mask))
		{
			return velocityXZ;
		}
		hitCollider = hitInfo.collider;
		Vector3 normal = getProjectXZ(hitInfo.normal, false).normalized;
		if (hitInfo.collider.GetComponent<BallController>() != null)
		{
			// 沿法线的分量传给被碰球，切向分量留给母球
			Vector3 alongNormal = Vector3.Project(velocityXZ, normal);
			hitBallVelocity = alongNormal;
			return velocityXZ - alongNormal;
		}
		// 碰库：反弹，左右塞沿库边改变速度
		Vector3 reflected = velocityXZ - 2f * Vector3.Project(velocityXZ, normal);
		Vector3 side = Vector3.Cross(Vector3.up, normal);
		// side has length 1 along the cushion, so each unit of rotationX adds a quarter of the
		// speed sideways; e.g. rotationX 1 at speed 4 adds 1 unit.
		return reflected + rotationX * 0.25f * velocityXZ.magnitude * side;
	}

	/// <summary>
	/// 把 target 限制在 area（单位立方体按缩放）里，离边界至少 radius
	/// </summary>
	public static void MoveBallInQuad(Transform area, float radius, Vector3 target, ref Vector3 position)
	{
		if (area == null)
		{
			position = target;
			return;
		}
		Vector3 center = area.position;
		Vector3 half = 0.5f * area.lossyScale;
		// Only x and z are clamped and rotation is ignored; e.g. centre x 0, scale x 2 and radius
		// 0.1 limit x to [-0.9, 0.9], while y is taken from target.
		float x = Mathf.Clamp(target.x, center.x - half.x + radius, center.x + half.x - radius);
		float z = Mathf.Clamp(target.z, center.z - half.z + radius, center.z + half.z - radius);
		position = new Vector3(x, target.y, z);
	}
}
