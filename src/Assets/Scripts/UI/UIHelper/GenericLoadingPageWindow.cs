/*
 * Loading window on the Top layer with a black mask, driven by "SceneLoadingProgress" messages
 * from MessageCenter. The listener is added in OnInit and removed in OnDestroyWindow, and OnShow
 * resets the bar to zero each time the window appears.
 */
using Game.MsgEvent;

namespace Game.UI.Generic
{
    /// <summary>
    /// 场景加载页（监听加载进度）
    /// </summary>
    [UIResPath("UI/Prefabs/_Generic/Panel_LoadingPage")]
    public class GenericLoadingPageWindow : BaseWindow
    {
        private UIProgressBar m_Progress;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Top;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Progress = transform.Find("progress").GetComponent<UIProgressBar>();
            Singleton<MessageCenter>.Instance.AddListener("SceneLoadingProgress", OnSceneLoadingProgressMsg);
        }

        protected override void OnDestroyWindow()
        {
            Singleton<MessageCenter>.Instance.RemoveListener("SceneLoadingProgress", OnSceneLoadingProgressMsg);
        }

        protected override void OnShow(UIWindowContextData showData)
        {
            m_Progress.value = 0f;
        }

        private void OnSceneLoadingProgressMsg(MessageEvent msg)
        {
            // The "progress" entry is unboxed straight to float, so the sender must store it as a
            // float.
            m_Progress.value = (float)msg["progress"];
        }
    }
}
