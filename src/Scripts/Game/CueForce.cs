/*
 * On Awake or Resset, sets cueForceValue and the slider's Value to the slider's minValue; without
 * a slider nothing changes.
 */
using UnityEngine;

/// <summary>
/// 球杆的仰角（度）
/// </summary>
public class CueForce : MonoBehaviour
{
	public float cueForceValue;

	public CueForceSlider slider;

	private void Awake()
	{
		Resset();
	}

	/// <summary>
	/// 回到最小仰角
	/// </summary>
	public void Resset()
	{
		if (slider == null)
		{
			return;
		}
		slider.Value = slider.minValue;
		cueForceValue = slider.minValue;
	}
}
