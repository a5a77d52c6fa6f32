/*
 * Resets the stored hit point and its rotation offset on the shared table data to a centre hit. It
 * does nothing if no data is linked.
 */
using UnityEngine;

/// <summary>
/// 母球的击球点（加塞）
/// </summary>
public class CueBallPivot : MonoBehaviour
{
	public CueControllerData cueControllerData;

	/// <summary>
	/// 击球点回到球心
	/// </summary>
	public void Reset()
	{
		if (cueControllerData == null)
		{
			return;
		}
		cueControllerData.cueBallPivotX = 0f;
		cueControllerData.cueBallPivotY = 0f;
		cueControllerData.rotationDisplacement = Vector2.zero;
	}
}
