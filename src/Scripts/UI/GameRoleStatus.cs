/*
 * Drives one player's status panel: portrait, name, a row of target ball slots, a current-turn
 * marker and a turn timer bar. Awake finds each widget by a fixed child path and builds one slot
 * record per child of "target_balls". It then resets everything to an empty, off-turn state, so
 * the public setters only take effect once Awake has run. Callers then push state through the
 * setters, and the component keeps no game logic of its own.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
    public class GameRoleStatus : MonoBehaviour
    {
        UISprite m_SP_Portrait;
        UILabel m_LB_Name;
        UISprite m_SP_CurrentTurn;
        UIProgressBar m_TimeProgressBar;
        UISprite m_TimeProgressBarForeground;
        /// <summary>
        /// One entry per child of "target_balls", in child order; SetTargetBalls fills the entries
        /// by index.
        /// </summary>
        List<TargetInfo> m_TargetBallList = new List<TargetInfo>();

        void Awake()
        {
            m_SP_Portrait = transform.Find("sp_portrait/portrait").GetComponent<UISprite>();
            m_LB_Name = transform.Find("label_playerName").GetComponent<UILabel>();
            m_SP_CurrentTurn = transform.Find("sp_currentTurn").GetComponent<UISprite>();
            m_TimeProgressBar = transform.Find("time_progress").GetComponent<UIProgressBar>();
            m_TimeProgressBarForeground = m_TimeProgressBar.transform.Find("fg").GetComponent<UISprite>();

            var targetBallsRoot = transform.Find("target_balls");
            for (int i = 0; i < targetBallsRoot.childCount; i++)
            {
                var ballTrans = targetBallsRoot.GetChild(i);
                var targetInfo = new TargetInfo();
                targetInfo.ballBg = ballTrans.gameObject;
                targetInfo.ballSprite = ballTrans.Find("sp_ball").GetComponent<UISprite>();
                // -1 marks a slot with no ball, the same marker SetTargetBalls writes for unused
                // slots.
                targetInfo.ballId = -1;
                m_TargetBallList.Add(targetInfo);
            }
            // A null array hides every ball sprite, so the panel starts with no targets shown.
            SetTargetBalls(null);
            SetCurrentTurn(false);

            SetTimeProgress(0f);
        }

        public void SetRoleInfo(string headSpriteName, string playerName)
        {
            m_SP_Portrait.spriteName = headSpriteName;
            m_LB_Name.text = playerName;
        }

        public void SetTargetBalls(int[] ballIds)
        {
            // Slots past the end of ballIds are hidden and extra ids past the slot count are
            // ignored. With 7 slots and ids {3, 5}, slots 0 and 1 show sprites "3" and "5", and
            // slots 2 to 6 are hidden with id -1.
            for (int i = 0; i < m_TargetBallList.Count; i++)
            {
                if (ballIds != null && i < ballIds.Length)
                {
                    m_TargetBallList[i].ballSprite.gameObject.SetActive(true);
                    // The sprite is picked by the ball number's decimal text, so the atlas needs a
                    // sprite with that exact name.
                    m_TargetBallList[i].ballSprite.spriteName = ballIds[i].ToString();
                    m_TargetBallList[i].ballId = ballIds[i];
                }
                else
                {
                    m_TargetBallList[i].ballSprite.gameObject.SetActive(false);
                    m_TargetBallList[i].ballId = -1;
                }
            }
        }

        public void SetCurrentTurn(bool isCurrentTurn)
        {
            if (isCurrentTurn)
            {
                m_SP_CurrentTurn.gameObject.SetActive(true);
                // Only the bar's foreground is toggled, so off-turn the empty track stays visible.
                m_TimeProgressBarForeground.gameObject.SetActive(true);
            }
            else
            {
                m_SP_CurrentTurn.gameObject.SetActive(false);
                m_TimeProgressBarForeground.gameObject.SetActive(false);
            }
        }

        public void SetTimeProgress(float progress)
        {
            // Out-of-range input is pinned, so 1.3 shows as 1 and -0.2 shows as 0.
            m_TimeProgressBar.value = Mathf.Clamp01(progress);
        }

        class TargetInfo
        {
            /// <summary>
            /// Holds the slot's root object; SetTargetBalls toggles only ballSprite's object, never
            /// this one.
            /// </summary>
            public GameObject ballBg;
            public UISprite ballSprite;
            public int ballId;
        }
    }
}
