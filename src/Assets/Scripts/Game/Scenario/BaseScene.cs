/*
 * Base for scene controllers that start each scene exactly once. Startup happens either in Start
 * when no loader is running, or when the "OnSceneLoaderCompleted" message arrives. Either way it
 * passes the SceneLoader context data to OnSceneStart and then clears it. Starting attaches a
 * TouchDetector and routes each touch first to the virtual hook, then to the public event. The
 * Escape key goes to OnAndroidBackDown, and PlayerPrefs are saved on destroy and on quit.
 */
using System;
using Game.MsgEvent;
using Game.UI;
using UnityEngine;
using System.Collections;

namespace Game.Scene {
    public abstract class BaseScene : BaseMono
    {
        /// <summary>
        /// Guards _ExcuteStartScene, because Start and the loader message can both fire and only
        /// the first call may start the scene.
        /// </summary>
        bool m_IsExcuteStartScene = false;
        TouchDetector m_SceneTouchDetector;

        public event Action<TouchInfo> onTouchBeginCallback;
        public event Action<TouchInfo> onTouchStayCallback;
        public event Action<TouchInfo> onTouchEndCallback;
        public abstract SceneType GetSceneType();

        #region Events for BaseMono
        public override void Awake()
        {
            base.Awake();
            // All UI windows are destroyed as the scene object wakes, before it listens for the
            // loader-complete message.
            MonoSingleton<UIManager>.Instance.DestroyAllWindow();
            Singleton<MessageCenter>.Instance.AddListener("OnSceneLoaderCompleted", _OnSceneStartMsg);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Removing the listener keeps the message center from calling into a destroyed scene.
            Singleton<MessageCenter>.Instance.RemoveListener("OnSceneLoaderCompleted", _OnSceneStartMsg);
            PlayerPrefs.Save();
        }

        public override void Start()
        {
            base.Start();
            // While a loader is running, startup waits for the "OnSceneLoaderCompleted" message
            // instead.
            if (!SceneLoader.IsLoaderLoading)
            {
                _ExcuteStartScene(SceneLoader.sceneContextData);
                // Clearing the shared context data keeps a later scene from receiving this scene's
                // data.
                SceneLoader.sceneContextData = null;
            }
        }

        public override void Update()
        {
            base.Update();
            // On Android, Unity reports the back button as KeyCode.Escape.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnAndroidBackDown();
            }
        }
        #endregion
        #region EventFunc
        private void _OnSceneStartMsg(MessageEvent message)
        {
            _ExcuteStartScene(SceneLoader.sceneContextData);
            SceneLoader.sceneContextData = null;
        }

        private void _ExcuteStartScene(SceneContextData data)
        {
            if (!m_IsExcuteStartScene)
            {
                m_IsExcuteStartScene = true;
                _StartScene(data);
            }
        }
        #endregion

        private void _StartScene(SceneContextData data)
        {
            InitTouchDetector();
            OnSceneStart(data);

            // This checks the scene manager's current scene rather than this object, and it leaves
            // the loading page open when that scene is the loading scene itself.
            if (Singleton<SceneMgr>.Instance.currentScene.GetSceneType() != SceneType._Loading)
            {
                LoadingPage.Close();
            }
        }

        private void InitTouchDetector()
        {
            // An existing detector is reused, otherwise one is added and hidden in the Inspector;
            // the settings below are reapplied either way.
            m_SceneTouchDetector = this.GetComponent<TouchDetector>();
            if (m_SceneTouchDetector == null)
            {
                m_SceneTouchDetector = gameObject.AddComponent<TouchDetector>();
                m_SceneTouchDetector.hideFlags = HideFlags.HideInInspector;
            }
            m_SceneTouchDetector.touchRangeWidget = null;
            m_SceneTouchDetector.ignoredOnUI = true;
            m_SceneTouchDetector.onTouchBegin = _OnSceneTouchBegin;
            m_SceneTouchDetector.onTouchStay = _onSceneTouchStay;
            m_SceneTouchDetector.onTouchEnd = _OnSceneTouchEnd;
        }

        #region TouchDetector.TouchCallback
        private void _OnSceneTouchBegin(TouchInfo touchInfo)
        {
            // The subclass hook runs before event subscribers, so subscribers see any state it has
            // changed.
            OnTouchBegin(touchInfo);
            if (onTouchBeginCallback != null)
            {
                onTouchBeginCallback(touchInfo);
            }
        }

        private void _onSceneTouchStay(TouchInfo touchInfo)
        {
            OnTouchStay(touchInfo);
            if (onTouchStayCallback != null)
            {
                onTouchStayCallback(touchInfo);
            }
        }

        private void _OnSceneTouchEnd(TouchInfo touchInfo)
        {
            OnTouchEnd(touchInfo);
            if (onTouchEndCallback != null)
            {
                onTouchEndCallback(touchInfo);
            }
        }
        #endregion

        #region CallbackEvents
        protected virtual void OnSceneStart(SceneContextData data) { }
        protected virtual void OnTouchBegin(TouchInfo touchInfo) { }
        protected virtual void OnTouchStay(TouchInfo touchInfo) { }
        protected virtual void OnTouchEnd(TouchInfo touchInfo) { }
        protected virtual void OnAndroidBackDown() { }
        #endregion
        #region FromUnityCallback
        public override void OnApplicationPause(bool pauseStatus) { }
        public override void OnApplicationQuit()
        {
            PlayerPrefs.Save();
        }
        #endregion

        protected void DelayDoAction(float delay, Action action)
        {
            // The coroutine runs on this component, so it stops if the scene object is destroyed
            // or deactivated before the delay ends; negative delays count as zero.
            if (action != null)
                StartCoroutine(_DelayDoAction(delay, action));
        }
        private IEnumerator _DelayDoAction(float delay, Action action)
        {
            yield return new WaitForSeconds(Mathf.Max(0f, delay));
            if (action != null)
                action();
        }
    }
}
