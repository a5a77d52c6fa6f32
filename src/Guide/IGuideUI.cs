/*
 * Contract for a guide step: start, force stop, notifications, next guide id and a finish
 * callback.
 */
using System;

namespace Game.UI.Guide
{
	/// <summary>
	/// 引导界面
	/// </summary>
	public interface IGuideUI
	{
		Action<IGuideUI> onFinish { get; set; }

		int NextGuide();
		void StartGuide();
		void ForceStop();
		void OnNotify(GuideNotifyType type, object param1, object param2);
	}
}
