/*
 * Drives a single ball with its own table friction on top of the rigidbody. Each fixed step it
 * finds the slip at the contact point from velocity and spin, applies sliding friction until pure
 * rolling, then rolling resistance, decays side spin, and stops the ball when it is slow enough.
 * BodyInitializer sets and clears body; while it is null or kinematic, the ball is skipped and
 * counts as asleep. Wall hits strip spin along the cushion and are reported to CueController. The
 * cue ball records the first ball it touches. Effect objects come from PoolHelper and go back to
 * it, or are destroyed.
 */
using Game;
using UnityEngine;

/// <summary>
/// 桌球：编号和类型，台呢上的滚动（摩擦、加塞），碰撞和进洞
/// </summary>
public class BallController : MonoBehaviour
{
	/// <summary>
	/// 球号，0 为母球
	/// </summary>
	public int id;

	/// <summary>
	/// 0 白球，1 目标球(1-7)，2 黑八，-1 其它球
	/// </summary>
	public int ballType;

	public bool isMain;

	public bool isBlack;

	public CueController cueController;

	/// <summary>
	/// 激活时的刚体，关掉时为空
	/// </summary>
	public Rigidbody body;

	public bool inMove;

	public bool ballIsOut;

	public bool ballIsSelected;

	public Transform ballShadow;

	/// <summary>
	/// 滑动时台呢的减速（单位/秒²）
	/// </summary>
	public float slideFriction = 30f;

	/// <summary>
	/// 滚动时的减速（单位/秒²）
	/// </summary>
	public float rollFriction = 2f;

	/// <summary>
	/// 侧旋的衰减（弧度/秒²）
	/// </summary>
	public float spinFriction = 10f;

	/// <summary>
	/// 低于这个速度就停下
	/// </summary>
	public float sleepVelocity = 0.05f;

	private BodyInitializer m_BodyInitializer;

	/// <summary>
	/// 球的角速度（世界坐标）
	/// </summary>
	private Vector3 spin;

	private bool isMoving;

	private GameObject eff;

	private GameObject targetEff;

	public BodyInitializer bodyInitializer
	{
		get
		{
			if (m_BodyInitializer == null)
			{
				m_BodyInitializer = GetComponent<BodyInitializer>();
			}
			return m_BodyInitializer;
		}
	}

	/// <summary>
	/// The table-wide ballRadius takes priority; without linked data, half the x scale is used.
	/// </summary>
	private float Radius
	{
		get
		{
			if (cueController != null && cueController.cueControllerData != null)
			{
				return cueController.cueControllerData.ballRadius;
			}
			return 0.5f * base.transform.lossyScale.x;
		}
	}

	public bool IsSleeping()
	{
		// Potted, inactive or parked balls count as asleep, so checks for "all balls stopped" are
		// not held up by them.
		if (!base.gameObject.activeInHierarchy || body == null || body.isKinematic)
		{
			return true;
		}
		// isMoving is included so a ball that FixedUpdate still treats as moving is not reported
		// asleep during a slow frame.
		return !isMoving && body.velocity.magnitude < sleepVelocity;
	}

	/// <summary>
	/// 母球出杆
	/// </summary>
	public void ShotBall()
	{
		CueControllerData data = cueController.cueControllerData;
		cueController.ActiveAll();
		if (body == null)
		{
			return;
		}
		// spin is tracked separately because FixedUpdate writes it back into angularVelocity every
		// step. Seeding both values keeps them consistent from the first step.
		spin = data.ballShotAngularVelocity;
		isMoving = true;
		body.WakeUp();
		body.velocity = data.ballShotVelocity;
		body.angularVelocity = spin;
		cueController.OnPlayCueSound(data.cueForceValue);
	}

	/// <summary>
	/// 球回到台面（撤回、犯规复位、母球重新摆放）
	/// </summary>
	public void AwakeBall()
	{
		base.gameObject.SetActive(true);
		if (ballShadow != null)
		{
			ballShadow.gameObject.SetActive(true);
		}
		ballIsOut = false;
		inMove = false;
		isMoving = false;
		spin = Vector3.zero;
		// The ball re-adds itself to the table list only if it is absent, so repeated returns do
		// not create duplicates.
		if (cueController != null && !cueController.cueControllerData.ballControllers.Contains(this))
		{
			cueController.cueControllerData.ballControllers.Add(this);
		}
		if (bodyInitializer != null)
		{
			// A returned ball stays kinematic until a shot reactivates the bodies. The cleared
			// spin and flags above stop stale motion from carrying over.
			bodyInitializer.DeActivate();
		}
		UpdateShadow();
	}

	/// <summary>
	/// 掉进球洞：停下并离开台面
	/// </summary>
	public void FallInHole(HolleController hole)
	{
		isMoving = false;
		spin = Vector3.zero;
		if (bodyInitializer != null)
		{
			bodyInitializer.DeActivate();
		}
		ClearEff();
		ClearTargetEff();
		if (ballShadow != null)
		{
			ballShadow.gameObject.SetActive(false);
		}
		Vector3 holePos = hole.transform.position;
		// Keeps the ball's height and snaps x and z to the hole before the object is hidden.
		base.transform.position = new Vector3(holePos.x, base.transform.position.y, holePos.z);
		base.gameObject.SetActive(false);
	}

	public void UpdateShadow()
	{
		if (ballShadow != null)
		{
			Vector3 position = base.transform.position;
			ballShadow.position = new Vector3(position.x, ballShadow.position.y, position.z);
		}
	}

	public void PlayEff(string path, Vector3 pos)
	{
		eff = ShowEff(eff, path, pos);
	}

	public void PlayTargetEff(string path, Vector3 pos)
	{
		targetEff = ShowEff(targetEff, path, pos);
	}

	public void ClearEff()
	{
		HideEff(eff);
		eff = null;
	}

	public void ClearTargetEff()
	{
		HideEff(targetEff);
		targetEff = null;
	}

	/// <summary>
	/// An existing effect object is reused and only moved. A new one is popped from the pool only
	/// when none exists, and an empty path gives null.
	/// </summary>
	private GameObject ShowEff(GameObject current, string path, Vector3 pos)
	{
		if (current == null)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			current = PoolHelper.Pop(path);
			if (current == null)
			{
				return null;
			}
		}
		current.transform.position = pos;
		return current;
	}

	private void HideEff(GameObject current)
	{
		// Objects the pool will not take back are destroyed instead.
		if (current != null && !PoolHelper.Push(current))
		{
			Object.Destroy(current);
		}
	}

	private void FixedUpdate()
	{
		if (body == null || body.isKinematic)
		{
			return;
		}
		float dt = Time.fixedDeltaTime;
		float r = Radius;
		Vector3 v = body.velocity;
		v.y = 0f;
		// 球和台呢接触点的滑动速度
		Vector3 slip = v + Vector3.Cross(spin, Vector3.down * r);
		// The contact point lies r below the centre, so its velocity is v + spin × (−r·up). This
		// is zero when the ball rolls without slipping, and only the horizontal part matters.
		slip.y = 0f;
		float slipSpeed = slip.magnitude;
		if (slipSpeed > sleepVelocity)
		{
			// 滑动：摩擦力减小滑动，同时改变旋转（最多到纯滚动为止）
			Vector3 dir = slip / slipSpeed;
			// A friction change dv reduces slip by 3.5·dv: 1·dv from the linear change plus 2.5·dv
			// from the spin change. Capping dv at 2/7 of the slip therefore lands exactly on pure
			// rolling instead of overshooting. For example, a slip of 7 allows at most dv = 2,
			// while 30 × 0.02 limits one step to 0.6.
			float dv = Mathf.Min(slideFriction * dt, slipSpeed * 2f / 7f);
			v -= dir * dv;
			// The 2.5 factor is 1/(2/5), from a solid sphere's moment of inertia.
			spin += 2.5f * dv / r * Vector3.Cross(Vector3.up, dir);
		}
		else
		{
			// 纯滚动：滚动阻力
			float speed = v.magnitude;
			if (speed > 0f)
			{
				// Taking the minimum stops rolling resistance from reversing the ball's direction.
				v -= v / speed * Mathf.Min(speed, rollFriction * dt);
			}
			Vector3 roll = Vector3.Cross(Vector3.up, v) / r;
			// Rolling spin is rebuilt from velocity as up × v / r. The vertical (side) spin is
			// kept because it does not affect rolling.
			spin = new Vector3(roll.x, spin.y, roll.z);
		}
		// Side spin decays linearly, for example by 10 × 0.02 = 0.2 rad/s per step.
		spin.y = Mathf.MoveTowards(spin.y, 0f, spinFriction * dt);
		// The ball stops only when both its speed and the surface speed of its rolling spin fall
		// below sleepVelocity.
		if (v.magnitude < sleepVelocity && new Vector2(spin.x, spin.z).magnitude * r < sleepVelocity)
		{
			spin = Vector3.zero;
			body.velocity = Vector3.zero;
			body.angularVelocity = Vector3.zero;
			// Sleep is called only on the step where the ball stops, not on every later step.
			if (isMoving)
			{
				isMoving = false;
				body.Sleep();
			}
			return;
		}
		isMoving = true;
		body.velocity = v;
		body.angularVelocity = spin;
	}

	private void LateUpdate()
	{
		UpdateShadow();
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (cueController == null)
		{
			return;
		}
		CueControllerData data = cueController.cueControllerData;
		GameObject other = collision.gameObject;
		string layerName = LayerMask.LayerToName(other.layer);
		if (layerName == "Wall")
		{
			// 库边的胶条高过球心，撞库时压住了向库边滚动的旋转，球弹回后先滑再滚
			if (collision.contactCount > 0)
			{
				Vector3 normal = collision.GetContact(0).normal;
				normal.y = 0f;
				Vector3 axis = Vector3.Cross(Vector3.up, normal.normalized);
				// axis is horizontal and parallel to the cushion. Removing the spin component
				// about it leaves the ball sliding after the rebound, while side spin and other
				// components are kept.
				spin -= Vector3.Dot(spin, axis) * axis;
			}
			cueController.OnBallHitEnter(this, layerName);
			return;
		}
		BallController otherBall = other.GetComponent<BallController>();
		if (otherBall == null)
		{
			return;
		}
		if (isMain)
		{
			// 母球碰到的球
			if (data.FirstHitBall == null)
			{
				// Only the first contact is stored while FirstHitBall is null. Every contact of
				// the cue ball is still reported.
				data.FirstHitBall = otherBall;
			}
			cueController.OnBallHitEnter(otherBall, "Ball");
		}
		// Both balls receive this event, so only the lower id plays the sound. Volume is relative
		// speed over ballMaxVelocity clamped to 0..1; for example, 20 / 40 gives 0.5.
		if (id < otherBall.id)
		{
			cueController.OnPlayBallSound(Mathf.Clamp01(collision.relativeVelocity.magnitude / data.ballMaxVelocity));
		}
	}
}
