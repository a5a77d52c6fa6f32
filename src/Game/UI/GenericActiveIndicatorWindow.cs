/*
 * Busy indicator on the Top2 layer with a Normal background mask; the class itself only sets these
 * window properties.
 */
namespace Game.UI.Generic
{
	/// <summary>
	/// 忙碌指示（挡住下层界面的点击）
	/// </summary>
	[UIResPath("UI/Prefabs/_Generic/Panel_ActiveIndicator")]
	public class GenericActiveIndicatorWindow : BaseWindow
	{
		protected override void OnInitProperty(ref UIWindowProperty property)
		{
			property.windowType = UIWindowType.Top2;
			property.bgMaskMode = UIWindowBgMaskMode.Normal;
		}
	}
}
