/*
 * When an active BallController enters the trigger, marks it fallen, flags cue-ball or black-ball
 * pocketing in the shared CueControllerData, removes non-cue balls from its list, then reports
 * this pocket's id to the CueController.
 */
using Game;
using UnityEngine;

/// <summary>
/// 球洞：球进入触发器就算进洞
/// </summary>
public class HolleController : MonoBehaviour
{
	/// <summary>
	/// 球洞编号 1-6
	/// </summary>
	public int id;

	public CueController cueController;

	private GameObject eff;

	private void OnTriggerEnter(Collider other)
	{
		if (cueController == null)
		{
			return;
		}
		BallController ball = other.GetComponent<BallController>();
		if (ball == null || !ball.gameObject.activeSelf)
		{
			return;
		}
		CueControllerData data = cueController.cueControllerData;
		ball.FallInHole(this);
		if (ball.isMain)
		{
			data.IsMainInHole = true;
		}
		else
		{
			data.ballControllers.Remove(ball);
		}
		if (ball.isBlack)
		{
			data.IsBlackInHole = true;
		}
		cueController.BallInHoleCallBack(ball, id);
	}

	public void PlayEff(string path, Vector3 pos)
	{
		// Only the first non-empty path loads an effect; later calls just move that object until
		// ClearEff releases it.
		if (eff == null)
		{
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			eff = PoolHelper.Pop(path);
			if (eff == null)
			{
				return;
			}
		}
		eff.transform.position = pos;
	}

	public void ClearEff()
	{
		if (eff != null && !PoolHelper.Push(eff))
		{
			Object.Destroy(eff);
		}
		eff = null;
	}
}
