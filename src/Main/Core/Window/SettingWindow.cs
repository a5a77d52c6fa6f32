/*
 * Runs the settings panel. It has music and sound switches, a language label, version text and
 * buttons for language, contact and rating. OnInit wires the switches and subscribes to
 * "OnLanguageChanged", and OnDestroyWindow removes that listener. Each show calls RefreshSetting,
 * which copies the stored GlobalData flags and the player's language into the widgets. Switch
 * changes write back into GlobalData, so the next refresh shows them.
 */
using DG.Tweening;
using Game;
using Game.UI;
using Game.UI.Util;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_Setting")]
    public class SettingWindow : BaseWindow, IWindowAnimation
    {
        #region widget
        private Transform m_Bg;

        private UIButtonTargetEnableCtrl m_MusicSwitch;
        private UIButtonTargetEnableCtrl m_SoundSwitch;
        private UILabel m_LB_Language;
        #endregion

        #region cycle
        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Top;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }
        #endregion

        #region event
        protected override void OnInit()
        {
            m_Bg = transform.Find("bg");
            // The switch's onStateChanged is set before IsTargetEnable, so the handler is already
            // in place when the starting state is set. RefreshSetting later sets the real value
            // from GlobalData.
            m_MusicSwitch = transform.Find("bg/switch_music").GetComponent<UIButtonTargetEnableCtrl>();
            m_MusicSwitch.onStateChanged = OnMusicSwitch;
            m_MusicSwitch.IsTargetEnable = true;

            m_SoundSwitch = transform.Find("bg/switch_sound").GetComponent<UIButtonTargetEnableCtrl>();
            m_SoundSwitch.onStateChanged = OnSoundSwitch;
            m_SoundSwitch.IsTargetEnable = true;

            m_LB_Language = transform.Find("bg/btn_Language/Label").GetComponent<UILabel>();

            // This listener is added once per window instance and is removed in OnDestroyWindow,
            // so the label follows language changes even while the panel is showing.
            Singleton<Game.MsgEvent.MessageCenter>.Instance.AddListener("OnLanguageChanged", OnLanguageChangedMsg, -1);
        }

        protected override void OnDestroyWindow()
        {
            Singleton<Game.MsgEvent.MessageCenter>.Instance.RemoveListener("OnLanguageChanged", OnLanguageChangedMsg);
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            RefreshSetting();
        }

        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_close"))
            {
                SoundHelper.CloseWindow();
                // The true argument is passed through to BaseWindow.Hide.
                base.Hide(true);
            }
            else if (go.name.Equals("btn_Language"))
            {
                SoundHelper.OpenWindow();
                // Opens the language window on top of this one; this panel stays open.
                MonoSingleton<UIManager>.Instance.ShowWindow<LanguageWindow>(null);
            }
            else if (go.name.Equals("btn_ContactUs"))
            {
                GameHelper.GotoEmail_ContactUs();
            }
            else if (go.name.Equals("btn_Rate"))
            {
                GameHelper.GotoComment();
            }
        }

        /// <summary>
        /// Turns background music on or off and saves the choice in GlobalData.IsBGMEnable, which
        /// RefreshSetting reads the next time the panel is shown.
        /// </summary>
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

            GlobalData.IsBGMEnable = isOn;

            SoundHelper.NormalButton();
        }

        /// <summary>
        /// Works like OnMusicSwitch, but for sound effects and GlobalData.IsSoundEnable.
        /// </summary>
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

        void OnLanguageChangedMsg(Game.MsgEvent.MessageEvent msg)
        {
            // The message must carry an int under "id", or the cast fails.
            int id = (int)msg["id"];
            ShowLanguageSetting(id);
        }

        #endregion

        #region private && public
        /// <summary>
        /// Looks up the display name of the language id in the game word table. An unknown id shows
        /// "error!" instead of leaving the old text.
        /// </summary>
        void ShowLanguageSetting(int languageId)
        {
            Debug.Log("XXXXXXXXXXXXXXXXXXX " + languageId + "     " + DataMgr.Instance.GameWordInfo.GetAllLanguageMsg.Count);
            string languageMsg;
            if (DataMgr.Instance.GameWordInfo.GetAllLanguageMsg.TryGetValue(languageId, out languageMsg))
            {
                m_LB_Language.text = languageMsg;
            }
            else
            {
                m_LB_Language.text = "error!";
            }
        }

        /// <summary>
        /// Runs before every show so the widgets match the stored state, even if that state was
        /// changed elsewhere since the last show.
        /// </summary>
        void RefreshSetting()
        {
            if (GlobalData.IsBGMEnable)
                m_MusicSwitch.IsTargetEnable = true;
            else
                m_MusicSwitch.IsTargetEnable = false;

            if (GlobalData.IsSoundEnable)
                m_SoundSwitch.IsTargetEnable = true;
            else
                m_SoundSwitch.IsTargetEnable = false;

            // The language label comes from the player's saved language, not from the last message
            // received.
            ShowLanguageSetting(DataMgr.Instance.GamePlayerInfo.GameLanguage);

            // The version label is looked up by path on each refresh rather than kept in a field.
            transform.Find("bg/lb_version").GetComponent<UILabel>().text = AppConst.GameVerison;
        }
        #endregion

        #region input & output
        public void EnterAnimation(System.Action onComplete)
        {
            // Starts from zero scale so the panel grows in; ExitAnimation leaves it at zero, and
            // this reset makes every later show grow in the same way.
            m_Bg.localScale = Vector3.zero;
            m_Bg.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {
                onComplete();
            });
        }

        public void ExitAnimation(System.Action onComplete)
        {
            // SetUpdate(true) lets the shrink play even when Time.timeScale is zero.
            m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).SetUpdate(true).OnComplete(() =>
            {
                onComplete();
            });
        }
        #endregion
        
    }
}
