/*
 * Once setInMove is called, each frame runs CueController.InMove and, while allIsSleeping is set
 * and shotingInProgress is not, calls OnControlCue.
 */
using UnityEngine;

/// <summary>
/// 球杆的状态机：开始后每帧检查球的运动，球都停下时控制球杆
/// </summary>
public class CueFSMController : MonoBehaviour
{
	public CueController cueController;

	private bool isInMove;

	/// <summary>
	/// 进入运行状态
	/// </summary>
	public void setInMove()
	{
		isInMove = true;
	}

	private void Update()
	{
		if (!isInMove || cueController == null || cueController.cueControllerData == null)
		{
			return;
		}
		CueControllerData data = cueController.cueControllerData;
		cueController.InMove();
		if (data.allIsSleeping && !data.shotingInProgress)
		{
			cueController.OnControlCue();
		}
	}
}
