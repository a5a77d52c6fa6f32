/*
 * Shows the end-of-level result popup. When it is shown with an "info" LevelEndInfo, one DOTween
 * sequence counts the score label up and pops the earned stars in one after another, and the next
 * button appears only when that sequence completes. Next opens LevelDetailWindow for the following
 * level id when that level exists; otherwise it falls back to the same exit path as Android back.
 * The sequence is kept in a field so that a later show or the window's destruction can kill it
 * while it is still running.
 */
using DG.Tweening;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_GameWin")]
    public class GameWinWindow : BaseWindow, IWindowAnimation
    {
        /// <summary>
        /// Filled in the grid's child order in OnInit, so the stars that light up are the first
        /// starCount entries.
        /// </summary>
        List<UISprite> m_StarList = new List<UISprite>();
        Transform m_Bg;
        UIGrid m_StarGrid;
        UILabel m_LB_Score;
        UIButton m_Btn_Next;
        /// <summary>
        /// Holds the whole sequence returned by CreateTween, star tweens included, not just the
        /// score tween.
        /// </summary>
        Tween m_ScroeTween;

        /// <summary>
        /// Stored in OnShow because DoNext later reads LevelId from it.
        /// </summary>
        LevelEndInfo m_LevelEndInfo;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Popup2;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Bg = transform.Find("bg");
            m_StarGrid = transform.Find("bg/stars").GetComponent<UIGrid>();
            foreach (Transform child in m_StarGrid.transform)
            {
                // Every child of the stars grid needs an "sp_star" child; if one is missing, Find
                // returns null and this line throws.
                m_StarList.Add(child.Find("sp_star").GetComponent<UISprite>());
            }
            m_LB_Score = transform.Find("bg/bg_score/label_score").GetComponent<UILabel>();
            m_Btn_Next = transform.Find("bg/btn_next").GetComponent<UIButton>();
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            // Kept hidden until the sequence's OnComplete in ShowResult turns it back on, so Next
            // cannot be pressed mid-animation.
            m_Btn_Next.gameObject.SetActive(false);
        }

        protected override void OnShow(UIWindowContextData showData)
        {
            // With null data nothing animates, the next button stays hidden and m_LevelEndInfo
            // keeps whatever it held before.
            if (showData != null)
            {
                m_LevelEndInfo = (LevelEndInfo)showData["info"];
                // The Start value is used as the number of stars to show.
                ShowResult(m_LevelEndInfo.Score, m_LevelEndInfo.Start);
            }
        }

        protected override void OnDestroyWindow()
        {
            if (m_ScroeTween != null && m_ScroeTween.IsPlaying())
            {
                m_ScroeTween.Kill();
                m_ScroeTween = null;
            }
        }

        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_next"))
            {
                SoundHelper.OpenWindow();
                DoNext();
            }
        }

        public void OnClickAndroidBack()
        {
            // Back is ignored while the window is not shown or is locked.
            if (IsShown && !IsLock)
            {
                DoExit();
            }
        }

        void DoNext()
        {
            // For example, LevelId 5 checks whether level 6 exists.
            int nextLevelId = m_LevelEndInfo.LevelId + 1;
            if (DataInfoManager.Instance.IsLevelExist(nextLevelId))
            {
                GameHelper.ShowInterstitialAD();
                Hide(false);
                var data = new UIWindowContextData();
                data["levelId"] = nextLevelId;
                UIManager.Instance.ShowWindow<LevelDetailWindow>(data);
            }
            else
            {
                DoExit();
            }
        }

        void DoExit()
        {
            // The ad and the level exit are passed as HideWindow's callback, so they run only when
            // HideWindow invokes it.
            UIManager.Instance.HideWindow(this, () =>
            {
                GameHelper.ShowInterstitialAD();
                GameHelper.ExitLevel();
            });
        }

        void ShowResult(int score, int starCount)
        {
            // Killing a sequence that is still running stops two sequences from writing the label
            // and the stars at once.
            if (m_ScroeTween != null && m_ScroeTween.IsPlaying())
            {
                m_ScroeTween.Kill();
                m_ScroeTween = null;
            }
            SoundManager.Instance.PlaySound2D("WheelRotate #1", 1f);
            m_ScroeTween = CreateTween(score, starCount, () =>
            {
                SoundManager.Instance.PlaySound2D("Star #1", 1f);
            });
            m_ScroeTween.OnComplete(() =>
            {
                m_Btn_Next.gameObject.SetActive(true);
            });
            // Re-lays out the grid after CreateTween has changed which stars are active.
            m_StarGrid.Reposition();
        }

        Tween CreateTween(int score, int starCount, Action onStarTweenFinish)
        {
            // Tweens a float from 0 to 1 over 1.5 s and maps each step to a truncated score. For a
            // score of 250, x = 0.5 shows 125.
            var scoreTween = DOTween.To(() => { return 0f; }, x =>
            {
                int value = (int)Mathf.Lerp(0, score, x);
                m_LB_Score.text = value.ToString().AddColorSymbol(Color.green);
            }, 1f, 1.5f);

            Sequence seq = DOTween.Sequence();
            seq.Insert(0f, scoreTween);

            // Each earned star starts at 4x size and fully transparent, then shrinks to normal
            // size while fading in over 0.3 s.
            Vector3 starStartSize = Vector3.one * 4;
            for (int i = 0; i < m_StarList.Count; i++)
            {
                // A per-iteration copy, so each closure captures its own star index instead of the
                // shared loop variable.
                int index = i;
                // A starCount at or below zero hides every star; a count above the list size shows
                // all of them.
                if (i < starCount)
                {
                    m_StarList[index].gameObject.SetActive(true);
                    m_StarList[index].transform.localScale = starStartSize;
                    m_StarList[index].alpha = 0f;
                    var tween = DOTween.To(() => { return 0f; }, x =>
                    {
                        m_StarList[index].transform.localScale = Vector3.Lerp(starStartSize, Vector3.one, x);
                        m_StarList[index].alpha = Mathf.Lerp(0, 1, x);
                    }, 1f, 0.3f);
                    tween.OnComplete(() =>
                    {
                        if (onStarTweenFinish != null) onStarTweenFinish();
                    });
                    // Star i starts at 0.25 + 0.2·i seconds. With three stars they start at 0.25,
                    // 0.45 and 0.65 s, so the last one ends at 0.95 s and the sequence still
                    // completes at 1.5 s with the score tween. onStarTweenFinish plays the star
                    // sound as each one lands.
                    seq.Insert(0.25f + index * 0.2f, tween);
                }
                else
                {
                    m_StarList[i].gameObject.SetActive(false);
                }
            }
            return seq;
        }

        public void EnterAnimation(Action onComplete)
        {
            m_Bg.localScale = Vector3.zero;
            // SetUpdate(true) runs the tween on unscaled time, so it still plays while
            // Time.timeScale is 0.
            m_Bg.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(
                () =>
                {
                    onComplete();
                }
            );
        }

        public void ExitAnimation(Action onComplete)
        {
            m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).SetUpdate(true).OnComplete(
                () =>
                {
                    // Restores the normal scale once the background has shrunk, so it is not left
                    // at zero after hiding.
                    m_Bg.localScale = Vector3.one;
                    onComplete();
                }
            );
        }
    }
}
