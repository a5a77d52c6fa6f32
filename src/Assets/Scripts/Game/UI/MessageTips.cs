/*
 * Shows short tips through the shared tips window. Show first opens GenericMessageTipsWindow if it
 * is not already shown, then fetches it and passes on the text, placement and timing. If no window
 * comes back, the tip is dropped. Hide asks an existing UI manager to hide the window with
 * animation.
 */
using Game.UI;
using Game.UI.Generic;

namespace Game.UI
{
    public static class MessageTips
    {
        public static void PreLoad()
        {
            MonoSingleton<UIManager>.Instance.PreLoadWindow<GenericMessageTipsWindow>();
        }

        public static void Show(string tips, MessageTipStyle style = MessageTipStyle.BottomRight, float duration = 1.5f, float fadeInTime = 1f, float fadeOutTime = 1f)
        {
            if (!MonoSingleton<UIManager>.Instance.IsWindowShown<GenericMessageTipsWindow>())
            {
                MonoSingleton<UIManager>.Instance.ShowWindow<GenericMessageTipsWindow>();
            }
            GenericMessageTipsWindow window = MonoSingleton<UIManager>.Instance.GetWindow<GenericMessageTipsWindow>(false, true);
            if (window != null)
            {
                window.ShowTips(tips, style, duration, fadeInTime, fadeOutTime);
            }
        }

        public static void Hide()
        {
            if (MonoSingleton<UIManager>.InstanceNotAutoCreate != null)
            {
                MonoSingleton<UIManager>.InstanceNotAutoCreate.HideWindow<GenericMessageTipsWindow>(true);
            }
        }
    }
}
