/*
 * Persistent singleton that times a free-coin video cooldown on realtimeSinceStartup and polls
 * each frame whether a video may be watched. Update recomputes canWatch from GameHelper and the
 * cooldown and raises the bool event only on change. It then calls NotifyCooldown, which raises
 * the cooldown event only when the whole-second countdown or the ready state changes.
 */
using System;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 广告监听器：免费金币视频的冷却，视频是否可看
    /// </summary>
    public class AdvertisementListener : UnitySingleton<AdvertisementListener>
    {
        /// <summary>
        /// 免费金币视频冷却时间(秒)
        /// </summary>
        public const float FreeCoinVideoCooldown = 300f;

        /// <summary>
        /// 冷却变化 (剩余秒数, 是否可以看)
        /// </summary>
        public event Action<float, bool> onFreeCoinVideoCooldownChanged
        {
            // -1 never equals a CeilToInt of a non-negative time, so the next NotifyCooldown
            // fires, reaching older handlers too.
            add { m_OnCooldownChanged += value; m_LastCooldownSeconds = -1; }
            remove { m_OnCooldownChanged -= value; }
        }
        /// <summary>
        /// 是否有视频可看（冷却中为否）
        /// </summary>
        public event Action<bool> onIsCanWatchVideoChanged
        {
            add { m_OnCanWatchChanged += value; m_HasCanWatch = false; }
            remove { m_OnCanWatchChanged -= value; }
        }

        //新的监听者在下一帧收到当前状态
        private Action<float, bool> m_OnCooldownChanged;
        private Action<bool> m_OnCanWatchChanged;

        private float m_CooldownEndTime = -1f;
        private int m_LastCooldownSeconds = -1;
        private bool m_LastIsReady = false;
        private bool m_HasCanWatch = false;
        private bool m_LastCanWatch = false;

        protected override void OnInit()
        {
            DontDestroyOnLoad(this.gameObject);
        }

        /// <summary>
        /// 开始新的视频冷却
        /// </summary>
        public void StartFreeCoinVideoCooldown()
        {
            // realtimeSinceStartup keeps the 300-second cooldown running while Time.timeScale is
            // 0; calling again restarts it.
            m_CooldownEndTime = Time.realtimeSinceStartup + FreeCoinVideoCooldown;
            RefreshFreeCoinCooldownTimer();
        }

        public bool IsFreeCoinVideoReady()
        {
            return GetCooldownLeft() <= 0f;
        }

        /// <summary>
        /// 立即通知当前冷却
        /// </summary>
        public void RefreshFreeCoinCooldownTimer()
        {
            m_LastCooldownSeconds = -1;
            m_HasCanWatch = false;
            NotifyCooldown();
        }

        private float GetCooldownLeft()
        {
            if (m_CooldownEndTime < 0f)
                return 0f;
            return Mathf.Max(0f, m_CooldownEndTime - Time.realtimeSinceStartup);
        }

        private void NotifyCooldown()
        {
            float left = GetCooldownLeft();
            bool isReady = left <= 0f;
            // Ceil makes e.g. 12.3 s left report 13 until 12 s remain, so listeners get about one
            // call per second; 0.4 s left is still 1 and not ready.
            int seconds = Mathf.CeilToInt(left);
            if (seconds == m_LastCooldownSeconds && isReady == m_LastIsReady)
                return;

            m_LastCooldownSeconds = seconds;
            m_LastIsReady = isReady;
            if (m_OnCooldownChanged != null)
                m_OnCooldownChanged(left, isReady);
        }

        void Update()
        {
            //冷却中也不能看免费金币视频
            bool canWatch = GameHelper.CanWatchAdvertisementVideo() && IsFreeCoinVideoReady();
            // m_HasCanWatch false forces a send even without a change, e.g. on the first frame or
            // after a handler is added or the timer refreshed.
            if (!m_HasCanWatch || canWatch != m_LastCanWatch)
            {
                m_HasCanWatch = true;
                m_LastCanWatch = canWatch;
                if (m_OnCanWatchChanged != null)
                    m_OnCanWatchChanged(canWatch);
            }

            NotifyCooldown();
        }
    }
}
