using UnityEngine;

/// <summary>
/// 球杆的操作开关（场景里唯一）
/// </summary>
public class MenuControllerGenerator : MonoBehaviour
{
	public static MenuControllerGenerator controller;

	/// <summary>
	/// 是否可以操作球杆（瞄准）
	/// </summary>
	public bool canControlCue;

	/// <summary>
	/// 是否可以旋转球杆
	/// </summary>
	public bool canRotateCue;

	/// <summary>
	/// 是否触屏操作
	/// </summary>
	public bool isTouchScreen = true;

	private void Awake()
	{
		controller = this;
	}

	private void OnDestroy()
	{
		if (controller == this)
		{
			controller = null;
		}
	}
}
