/*
 * Loads the scene set by SetNextScene in the background while sending out a smoothed progress
 * value. SetNextScene must be called before this scene starts, because Start begins the load
 * coroutine only when the static flag is set. OnDestroy resets both static values, so a later
 * loading scene with no new call loads nothing.
 */
using Game.MsgEvent;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;

namespace Game.Scene
{
    public class LoadingScene : BaseScene
    {
        private static string m_NextSceneName = null;  //通过SetNextScene()静态方法设置
        private static bool m_ShouldLoadScene = false;

        float m_DisplayProgress = 0f;
        float m_ToProgress = 0f;

        AsyncOperation m_AsyncOperation;

        #region Methods for BaseScene
        public override SceneType GetSceneType()
        {
            return SceneType._Loading;
        }
        #endregion

        #region Events for BaseMono
        public override void Awake()
        {
            base.Awake();
        }

        public override void Start()
        {
            base.Start();
            StartLoading();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            m_NextSceneName = null;
            m_ShouldLoadScene = false;
        }
        #endregion

        void StartLoading()
        {
            if (m_ShouldLoadScene)
                StartCoroutine(_LoadNextScene());
        }
        IEnumerator _LoadNextScene()
        {
            m_DisplayProgress = m_ToProgress = 0f;

            yield return new WaitForEndOfFrame();  //因为是从lobby或者gamescene过来，执行了destroyallwindow, 销毁window的触发的事件都执行完毕才可释放资源
            m_AsyncOperation = SceneManager.LoadSceneAsync(m_NextSceneName);   //ASYNC: 异步加载释放资源
            // Holding back activation keeps the load's progress at 0.9 until the displayed bar
            // catches up; activation is allowed further down.
            m_AsyncOperation.allowSceneActivation = false;
            while (m_AsyncOperation.progress < 0.9f)
            {
                //此时ao.progress上限为0.9
                m_ToProgress = m_AsyncOperation.progress;
                while (m_DisplayProgress < m_ToProgress)
                {
                    // The display moves up 0.016 per frame and never jumps ahead, so going from
                    // zero to 0.9 takes 57 frames.
                    m_DisplayProgress += 0.016f;
                    SendProgressMessage(m_DisplayProgress);
                    yield return new WaitForEndOfFrame();
                }
                yield return new WaitForEndOfFrame();
            }
            //此时ao.progress的上限为1.0f
            m_ToProgress = 1f;
            // Finishing from about 0.912 to 1 takes 6 more frames and ends near 1.008.
            while (m_DisplayProgress < m_ToProgress)
            {
                m_DisplayProgress += 0.016f;
                SendProgressMessage(m_DisplayProgress);
                yield return new WaitForEndOfFrame();
            }

            m_AsyncOperation.allowSceneActivation = true;
            yield return m_AsyncOperation;
        }

        void SendProgressMessage(float progress)
        {
            // Clamped because the fixed steps overshoot; for example, 1.008 is sent as 1.
            float clampProgress = Mathf.Clamp01(progress);
            MessageEvent progressMsg = new MessageEvent("SceneLoadingProgress", this);
            progressMsg["progress"] = clampProgress;
            progressMsg.Send();
        }

        public static void SetNextScene(string sceneName)
        {
            m_NextSceneName = sceneName;
            m_ShouldLoadScene = true;
        }
    }
}
