/*
 * A hidden singleton that survives scene loads sets the target frame rate to 30 and keeps a pause
 * flag. Pausing sets the time scale to 0 and raises onPauseGame. Resuming sets it to 1 and raises
 * onResumeGame. Before each SceneLoader load, it restores full speed and clears the pause flag.
 */
using System;
using Game.Scene;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace Game
{

    /// <summary>
    /// 游戏系统
    /// </summary>
    public class GameSystem : UnitySingleton<GameSystem>
    {
        public event Action onPauseGame;
        public event Action onResumeGame;

        /// <summary>
        /// Each subscription here has a matching removal in OnDestroy, so the static events drop
        /// their reference to this object.
        /// </summary>
        protected override void OnInit()
        {
            DontDestroyOnLoad(this.gameObject);
            this.gameObject.hideFlags = HideFlags.HideInHierarchy;

            SceneLoader.onBeforeLoadScene += OnBeforeLoadScene;
            SceneManager.sceneLoaded += OnSceneLoaded;
            SceneManager.activeSceneChanged += OnActiveSceneChanged;
            InitSystem();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            SceneLoader.onBeforeLoadScene -= OnBeforeLoadScene;
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.activeSceneChanged -= OnActiveSceneChanged;
        }

        private void InitSystem()
        {
            SetFrameRate(30);
        }

        private void OnBeforeLoadScene(SceneType sceneType)
        {
            //进入场景时重置时间缩放和游戏暂停
            SetTimeScale(1);
            ResumeGame();
        }

        private void OnSceneLoaded(UnityEngine.SceneManagement.Scene arg1, LoadSceneMode arg2)
        {

        }

        private void OnActiveSceneChanged(UnityEngine.SceneManagement.Scene arg1, UnityEngine.SceneManagement.Scene activeScene)
        {
        }

        /// <summary>
        /// 设置帧率
        /// </summary>
        /// <param name="frameRate"></param>
        public void SetFrameRate(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }

        public void SetTimeScale(float timeScale)
        {
            // Negative input clamps to 0, so -2 becomes 0. Time then stops without setting
            // m_IsPause.
            Time.timeScale = Mathf.Max(0f, timeScale);
        }


        private bool m_IsPause = false;
        /// <summary>
        /// 暂停游戏
        /// </summary>
        public void PauseGame()
        {
            // The flag turns repeated calls into no-ops, so listeners fire once per state change.
            if (!m_IsPause)
            {
                SetTimeScale(0);
                m_IsPause = true;
                Debug.Log("Pause Game");
                onPauseGame?.Invoke();
            }
        }

        /// <summary>
        /// 恢复游戏
        /// </summary>
        public void ResumeGame()
        {
            if (m_IsPause)
            {
                SetTimeScale(1);
                m_IsPause = false;
                Debug.Log("Resume Game");
                onResumeGame?.Invoke();
            }
        }
    }
}
