/*
 * Popup shown before a match starts. It reads the game mode from the show data, refreshes the coin
 * bar, and fills the two role cards and the match button label for that mode. OnInit looks up the
 * child widgets once and attaches a RoleInfo component to each role node; OnBeforeShow then reuses
 * them on every show. Clicks are dispatched by the collider GameObject's name, and the match
 * button passes the stored mode to GameHelper to start the game.
 */
using System;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_GameMatch")]
    public class GameMatchWindow : BaseWindow
    {
        /// <summary>
        /// Small card component attached at runtime to a role node. It resolves its portrait sprite
        /// and name label in Awake, so SetInfo relies on Awake having already run.
        /// </summary>
        private class RoleInfo : MonoBehaviour
        {
            private UISprite m_SP_Portrait;
            private UILabel m_LB_Name;

            private void Awake()
            {
                m_SP_Portrait = this.transform.Find("bg_portrait/portrait").GetComponent<UISprite>();
                m_LB_Name = this.transform.Find("label_name").GetComponent<UILabel>();
            }

            public void SetInfo(string name, string headSpriteName)
            {
                m_LB_Name.text = name;
                m_SP_Portrait.spriteName = headSpriteName;
            }
        }

        private CoinBar m_CoinBar;
        private RoleInfo m_LeftRole;
        private RoleInfo m_RightRole;
        private UILabel m_LB_MatchBtn;
        /// <summary>
        /// Mode supplied by whoever opens the window. It is kept across shows, so a show without
        /// data reuses the previous mode.
        /// </summary>
        private GameMode m_GameMode;

        public GameMode gameMode
        {
            get { return m_GameMode; }
        }

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Popup;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_CoinBar = this.transform.Find("Anchor_TopRight/CoinBar").GetComponent<CoinBar>();
            m_LeftRole = this.transform.Find("role_1").gameObject.AddComponent<RoleInfo>();
            m_RightRole = this.transform.Find("role_2").gameObject.AddComponent<RoleInfo>();
            m_LB_MatchBtn = this.transform.Find("btn_match/Label").GetComponent<UILabel>();
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            if (showData != null)
            {
                // The "mode" entry is cast directly to GameMode, so the caller must store a
                // GameMode value under that key.
                m_GameMode = (GameMode)showData["mode"];
            }
            RefreshAssetInfo();
            ShowMatchInfo();
        }


        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_add_coin"))
            {
                SoundHelper.OpenWindow();
                MonoSingleton<UIManager>.Instance.ShowWindow<BuyCoinWindow>();
            }
            else if (go.name.Equals("btn_back"))
            {
                SoundHelper.CloseWindow();
                this.Hide(true);
            }
            else if (go.name.Equals("btn_rule"))
            {
                SoundHelper.OpenWindow();
                MonoSingleton<UIManager>.Instance.ShowWindow<RuleWindow>();
            }
            else if (go.name.Equals("btn_match"))
            {
                SoundHelper.OkButton();
                GameHelper.StartGameWithGameMode(m_GameMode);
            }
        }

        /// <summary>
        /// Both local modes fill the two cards and differ only in the right-hand name ID.
        /// PlayWithNetPlayer changes only the button text and leaves the cards as they were last
        /// set; any other mode changes nothing.
        /// </summary>
        private void ShowMatchInfo()
        {
            switch (m_GameMode)
            {
                default:
                    break;
                case GameMode.PlayWithAI:
                    m_LeftRole.SetInfo(LocalizationManager.GetWordMsgByID(75), "玩家头像1");
                    m_RightRole.SetInfo(LocalizationManager.GetWordMsgByID(77), "玩家头像2");
                    m_LB_MatchBtn.localizationAgent.SetText(29);
                    break;
                case GameMode.PlayWithPlayer:
                    m_LeftRole.SetInfo(LocalizationManager.GetWordMsgByID(75), "玩家头像1");
                    m_RightRole.SetInfo(LocalizationManager.GetWordMsgByID(76), "玩家头像2");
                    m_LB_MatchBtn.localizationAgent.SetText(29);
                    break;
                case GameMode.PlayWithNetPlayer:
                    m_LB_MatchBtn.localizationAgent.SetText(73);
                    break;
            }
        }

        private void RefreshAssetInfo()
        {
            m_CoinBar.Refresh();
        }
    }
}
