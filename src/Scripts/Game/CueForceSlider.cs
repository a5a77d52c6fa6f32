/*
 * Holds a slider Value and its minValue, both 7.5 by default.
 */
using UnityEngine;

/// <summary>
/// 球杆仰角的滑条
/// </summary>
public class CueForceSlider : MonoBehaviour
{
	public float minValue = 7.5f;

	public float Value = 7.5f;
}
