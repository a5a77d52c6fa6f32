/*
 * Pause menu shown during play: showing it pauses the game, and hiding it resumes play unless quit
 * or reset cleared m_ShouldResumeGameWhenHide first. The music and sound switches turn BGM and
 * effects on or off in SoundManager and store the choice in GlobalData. RefreshSetting reads those
 * stored choices back into the switches each time the menu opens. The open and close tweens use
 * independent update, which in DOTween makes them ignore Time.timeScale, so they still play if
 * pausing stops scaled time.
 */
using DG.Tweening;
using Game.Scene;
using Game.UI.Util;
using System;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_GameMenu")]
    public class GameMenuWindow : BaseWindow, IWindowAnimation
    {
        private Transform m_Bg;
        private UIButtonTargetEnableCtrl m_MusicSwitch;
        private UIButtonTargetEnableCtrl m_SoundSwitch;
        /// <summary>
        /// This decides whether OnAfterHide calls ResumeGame. It is set to true on every show and
        /// cleared only by the quit and reset buttons.
        /// </summary>
        private bool m_ShouldResumeGameWhenHide = true;


        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Top2;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Bg = this.transform.Find("bg");
            m_MusicSwitch = this.transform.Find("bg/switch_music").GetComponent<UIButtonTargetEnableCtrl>();
            m_MusicSwitch.onStateChanged = OnMusicSwitch;
            // These starting values are replaced by the GlobalData values in RefreshSetting
            // whenever the menu is shown.
            m_MusicSwitch.IsTargetEnable = true;
            m_SoundSwitch = this.transform.Find("bg/switch_sound").GetComponent<UIButtonTargetEnableCtrl>();
            m_SoundSwitch.onStateChanged = OnSoundSwitch;
            m_SoundSwitch.IsTargetEnable = true;
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            RefreshSetting();
            UnitySingleton<GameSystem>.Instance.PauseGame();
            // This is reset on every show because quit or reset may have cleared it the last time
            // the menu was used.
            m_ShouldResumeGameWhenHide = true;
        }

        protected override void OnAfterHide()
        {
            if (m_ShouldResumeGameWhenHide)
            {
                UnitySingleton<GameSystem>.Instance.ResumeGame();
            }
        }

        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_quit"))
            {
                // The flag is cleared before Hide, so OnAfterHide skips ResumeGame and the game
                // listener is left to handle leaving.
                m_ShouldResumeGameWhenHide = false;
                this.Hide(false);
                //退出游戏
                (SceneMgr.Instance.currentScene as GameScene).gameListener.AskLeaveGame(true, true);
                SoundHelper.OpenWindow();
            }
            else if (go.name.Equals("btn_playon"))
            {
                SoundHelper.CloseWindow();
                // The flag stays true here, so hiding through this button resumes the game.
                this.Hide(true);
            }
            else if (go.name.Equals("btn_reset"))
            {
                // Like quit, this stops the automatic resume so the reset request is left to the
                // game listener.
                m_ShouldResumeGameWhenHide = false;
                this.Hide(false);
                //重置游戏
                (SceneMgr.Instance.currentScene as GameScene).gameListener.AskResetGame(true, true);
                SoundHelper.OpenWindow();
            }
        }

        private void OnMusicSwitch(bool isOn)
        {
            if (isOn)
            {
                UnitySingleton<SoundManager>.Instance.EnableBGM();
                Debug.Log("music is on");
            }
            else
            {
                UnitySingleton<SoundManager>.Instance.DisableBGM();
                Debug.Log("music is off");
            }
            // The choice is stored in GlobalData so RefreshSetting shows it the next time the menu
            // opens.
            GlobalData.IsBGMEnable = isOn;
            SoundHelper.NormalButton();
        }

        private void OnSoundSwitch(bool isOn)
        {
            if (isOn)
            {
                UnitySingleton<SoundManager>.Instance.EnableSound();
                Debug.Log("sound is on");
            }
            else
            {
                UnitySingleton<SoundManager>.Instance.DisableSound();
                Debug.Log("sound is off");
            }
            GlobalData.IsSoundEnable = isOn;
            SoundHelper.NormalButton();
        }

        protected void RefreshSetting()
        {
            // The switches are synced from GlobalData and not from SoundManager, so the two must
            // be kept in step by the handlers above.
            m_MusicSwitch.IsTargetEnable = GlobalData.IsBGMEnable;
            m_SoundSwitch.IsTargetEnable = GlobalData.IsSoundEnable;
        }

        public void EnterAnimation(Action onComplete)
        {
            m_Bg.localScale = Vector3.zero;
            // SetUpdate(true) lets this tween run on unscaled time.
            m_Bg.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
            {
                onComplete();
            });
        }

        public void ExitAnimation(Action onComplete)
        {
            m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
            {
                // The scale goes back to one after the shrink so the background is not left at
                // zero.
                m_Bg.localScale = Vector3.one;
                onComplete();
            });
        }
    }
}
