/*
 * Shows and hides the generic activity indicator window through UIManager; Show may create the
 * manager, while Hide does nothing if none exists.
 */
using Game.UI.Generic;

namespace Game.UI
{
	public static class ActiveIndicator
	{
		public static void Show()
		{
			MonoSingleton<UIManager>.Instance.ShowWindow<GenericActiveIndicatorWindow>(null);
		}

		public static void Hide()
		{
			if (MonoSingleton<UIManager>.InstanceNotAutoCreate != null)
			{
				MonoSingleton<UIManager>.InstanceNotAutoCreate.HideWindow<GenericActiveIndicatorWindow>(true);
			}
		}
	}
}
