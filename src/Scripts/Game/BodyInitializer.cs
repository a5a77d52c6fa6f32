/*
 * Owns a ball's Rigidbody. InitializeBodies creates or configures a gravity-free body locked to
 * the table plane, with continuous collision and a shared ball material, and then activates it.
 * Activate and DeActivate switch the body between dynamic and kinematic and set or clear
 * BallController.body, which the ball uses to decide whether to simulate itself. Until
 * InitializeBodies runs, rb is null and both switches do nothing.
 */
using UnityEngine;

/// <summary>
/// 球的刚体开关：出杆时激活，球都停下后关掉（运动学），避免静止的球互相推挤
/// </summary>
public class BodyInitializer : MonoBehaviour
{
	/// <summary>
	/// 球与球、球与库边的弹性
	/// </summary>
	public float bounciness = 0.92f;

	/// <summary>
	/// 球面之间的摩擦
	/// </summary>
	public float friction = 0.05f;

	private BallController ball;

	private Rigidbody rb;

	/// <summary>
	/// 准备刚体和物理材质，刚生成的球是激活的
	/// </summary>
	public void InitializeBodies()
	{
		// The ball reference is cached only here, so body is only published after this has run.
		ball = GetComponent<BallController>();
		rb = GetComponent<Rigidbody>();
		if (rb == null)
		{
			rb = base.gameObject.AddComponent<Rigidbody>();
		}
		rb.useGravity = false;
		rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
		// 球只在台面上滚动
		rb.constraints = RigidbodyConstraints.FreezePositionY;
		SphereCollider sphereCollider = GetComponent<SphereCollider>();
		if (sphereCollider != null)
		{
			PhysicMaterial material = new PhysicMaterial("Ball");
			material.bounciness = bounciness;
			material.dynamicFriction = friction;
			material.staticFriction = friction;
			// With Maximum, the higher bounciness of the two colliders wins. With Minimum, the
			// lower friction wins, so contacts stay low-friction.
			material.bounceCombine = PhysicMaterialCombine.Maximum;
			material.frictionCombine = PhysicMaterialCombine.Minimum;
			sphereCollider.material = material;
		}
		Activate(base.transform.position);
	}

	/// <summary>
	/// 在 position 激活刚体
	/// </summary>
	public void Activate(Vector3 position)
	{
		if (rb == null)
		{
			return;
		}
		base.transform.position = position;
		rb.isKinematic = false;
		rb.WakeUp();
		if (ball != null)
		{
			ball.body = rb;
		}
	}

	/// <summary>
	/// 停住并关掉刚体
	/// </summary>
	public void DeActivate()
	{
		if (rb == null)
		{
			return;
		}
		// Velocities are cleared while the body is still dynamic, so the next Activate starts from
		// rest.
		if (!rb.isKinematic)
		{
			rb.velocity = Vector3.zero;
			rb.angularVelocity = Vector3.zero;
		}
		rb.isKinematic = true;
		if (ball != null)
		{
			ball.body = null;
		}
	}
}
