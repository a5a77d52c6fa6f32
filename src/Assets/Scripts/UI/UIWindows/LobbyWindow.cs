/*
 * Main lobby screen. OnInit caches the widgets, adds a PlayerStatusInfo to the player info node,
 * and subscribes to the UI manager's window show, hide and destroy events and to player info
 * changes; OnDestroyWindow removes those handlers. Before each show it refreshes the free coin
 * button, the coin bar and the arcade red point. Clicks are routed by object name to settings,
 * coin purchase, the level list or the first level, and the two match modes. The coin bar and
 * option buttons stay hidden while a GameMatchWindow is up.
 */
using System;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_Lobby")]
    public class LobbyWindow : BaseWindow
    {
        /// <summary>
        /// Component added at runtime for the portrait and name. Awake puts localized text 75 in
        /// the name label until SetInfo writes a name.
        /// </summary>
        private class PlayerStatusInfo : MonoBehaviour
        {
            private UISprite m_SP_Portrait;
            private UILabel m_LB_Name;

            private void Awake()
            {
                m_SP_Portrait = transform.Find("bg_portrait/portrait").GetComponent<UISprite>();
                m_LB_Name = transform.Find("bg_name/label_name").GetComponent<UILabel>();
                m_LB_Name.localizationAgent.SetText(75);
            }

            public void SetInfo(string headSpriteName, string name)
            {
                m_SP_Portrait.spriteName = headSpriteName;
                m_LB_Name.text = name;
            }
        }

        private CoinBar m_CoinBar;
        private FreeCoinButton m_FreeCoinButton;
        private PlayerStatusInfo m_PlayerStatus;
        private UIWidget m_Setting;
        private Transform m_OptionsRoot;
        private UIWidget m_RedPoint_ArcadeBtn;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Normal;
            property.bgMaskMode = UIWindowBgMaskMode.None;
        }

        protected override void OnInit()
        {
            m_CoinBar = transform.Find("Anchor_TopRight/CoinBar").GetComponent<CoinBar>();
            m_FreeCoinButton = transform.Find("Options/btn_freecoins").GetComponent<FreeCoinButton>();
            // Unity runs Awake on an added component once its GameObject is active, so the label
            // lookups happen then.
            m_PlayerStatus = transform.Find("Anchor_TopLeft/player_info").gameObject.AddComponent<PlayerStatusInfo>();
            m_Setting = transform.Find("Options/btn_setting").GetComponent<UIWidget>();
            m_OptionsRoot = transform.Find("Options");
            m_RedPoint_ArcadeBtn = m_OptionsRoot.Find("bg_Arcade/redpoint").GetComponent<UIWidget>();

            // These handlers stay registered on the shared UI manager and player info until
            // OnDestroyWindow removes them.
            MonoSingleton<UIManager>.Instance.onWindowShow += _OnWindowShow;
            MonoSingleton<UIManager>.Instance.onWindowHide += _OnWindowHide;
            MonoSingleton<UIManager>.Instance.onWindowDestroy += _OnWindowDestroy;

            UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerInfoChange += OnPlayerInfoChange;
        }

        protected override void OnDestroyWindow()
        {
            // Each unsubscribe is skipped when its singleton reference is null.
            if (MonoSingleton<UIManager>.InstanceNotAutoCreate != null)
            {
                MonoSingleton<UIManager>.InstanceNotAutoCreate.onWindowShow -= _OnWindowShow;
                MonoSingleton<UIManager>.InstanceNotAutoCreate.onWindowHide -= _OnWindowHide;
                MonoSingleton<UIManager>.InstanceNotAutoCreate.onWindowDestroy -= _OnWindowDestroy;
            }

            if (UnitySingleton<DataMgr>.Instance != null)
            {
                UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerInfoChange -= OnPlayerInfoChange;
            }
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            CheckFreeCoinEnable();
            RefreshAssetInfo();
            RefreshRedPoint();
        }

        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_setting"))
            {
                SoundHelper.OpenWindow();
                MonoSingleton<UIManager>.Instance.ShowWindow<SettingWindow>();
            }
            else if (go.name.Equals("btn_add_coin"))
            {
                SoundHelper.OpenWindow();
                MonoSingleton<UIManager>.Instance.ShowWindow<BuyCoinWindow>();
            }
            else if (go.name.Equals("btn_Arcade"))
            {
                SoundHelper.OpenWindow();
                // Players who have passed at least level 10001 go to the level list, which gets
                // CheckContinueLevel true and so may offer to resume, and the lobby hides itself.
                // Everyone else enters level 10001 directly.
                if (UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerPassLvMax >= 10001)
                {
                    UIWindowContextData showData = new UIWindowContextData();
                    showData["CheckContinueLevel"] = true;
                    // LevelListProp is shown before the list, whose back handling calls into it.
                    MonoSingleton<UIManager>.Instance.ShowWindow<LevelListProp>();
                    MonoSingleton<UIManager>.Instance.ShowWindow<LevelListWindow>(showData);
                    Hide();
                }
                else
                {
                    GameHelper.EnterLevel(DataInfoManager.Instance.GetLevelData(10001));
                }
            }
            else if (go.name.Equals("btn_Practice_with_AI"))
            {
                // On the first press the game starts in PlayForGuid mode instead. The flag is
                // cleared so later presses open the match window, and PvPGuideMode records which
                // mode was picked.
                if (GlobalData.ShouldPlayGuideWhenPvP)
                {
                    GlobalData.ShouldPlayGuideWhenPvP = false;
                    GlobalData.PvPGuideMode = GameMode.PlayWithAI;
                    GameHelper.StartGameWithGameMode(GameMode.PlayForGuid);
                }
                else
                {
                    SoundHelper.OpenWindow();
                    UIWindowContextData showData = new UIWindowContextData();
                    showData["mode"] = GameMode.PlayWithAI;
                    MonoSingleton<UIManager>.Instance.ShowWindow<GameMatchWindow>(showData);
                }
            }
            else if (go.name.Equals("btn_Offline_Practice"))
            {
                // Same flow as the AI button, with PlayWithPlayer as the recorded mode.
                if (GlobalData.ShouldPlayGuideWhenPvP)
                {
                    GlobalData.ShouldPlayGuideWhenPvP = false;
                    GlobalData.PvPGuideMode = GameMode.PlayWithPlayer;
                    GameHelper.StartGameWithGameMode(GameMode.PlayForGuid);
                }
                else
                {
                    SoundHelper.OpenWindow();
                    UIWindowContextData showData = new UIWindowContextData();
                    showData["mode"] = GameMode.PlayWithPlayer;
                    MonoSingleton<UIManager>.Instance.ShowWindow<GameMatchWindow>(showData);
                }
            }
        }

        protected override void OnAndroidBackDown()
        {
            // Back asks for confirmation; OK calls Application.Quit and cancel only closes the
            // box.
            MessageBox.Show(new MessageBoxContent()
            {
                content = LocalizationManager.GetWordMsgByID(54),
                okText = LocalizationManager.GetWordMsgByID(62),
                cancelText = LocalizationManager.GetWordMsgByID(26),
                onOkClick = delegate { Application.Quit(); },
                onCancelClick = delegate { },
            });
        }

        private void OnPlayerInfoChange(int updateMsgId, int newValue)
        {
            // Only energy updates refresh anything here, because the red point depends on energy
            // alone.
            if (updateMsgId == PlayerInfo.MsgIdEnergy)
            {
                RefreshRedPoint();
            }
        }

        private void CheckFreeCoinEnable()
        {
            m_FreeCoinButton.CheckState();
        }

        private void RefreshAssetInfo()
        {
            m_CoinBar.Refresh();
        }

        private void RefreshRedPoint()
        {
            PlayerInfo playerInfo = UnitySingleton<DataMgr>.Instance.GamePlayerInfo;
            // The red point shows when energy is at or above its max, for example 5 of 5.
            if (playerInfo.PlayerEnergy >= playerInfo.PlayerEnergyMax)
            {
                m_RedPoint_ArcadeBtn.gameObject.SetActive(true);
            }
            else
            {
                m_RedPoint_ArcadeBtn.gameObject.SetActive(false);
            }
        }

        private void _OnWindowShow(BaseWindow window)
        {
            // GetType equality matches GameMatchWindow exactly, not its subclasses.
            if (window.GetType() == typeof(GameMatchWindow))
            {
                m_CoinBar.gameObject.SetActive(false);
                m_FreeCoinButton.gameObject.SetActive(false);
                m_Setting.gameObject.SetActive(false);
                m_OptionsRoot.gameObject.SetActive(false);
            }
        }

        private void _OnWindowHide(BaseWindow window)
        {
            if (window.GetType() == typeof(GameMatchWindow))
            {
                m_CoinBar.gameObject.SetActive(true);
                m_FreeCoinButton.gameObject.SetActive(true);
                m_Setting.gameObject.SetActive(true);
                m_OptionsRoot.gameObject.SetActive(true);
            }
        }

        private void _OnWindowDestroy(BaseWindow window)
        {
            // Destroy restores the same widgets as hide, so they come back even if the match
            // window is removed without a hide event.
            if (window.GetType() == typeof(GameMatchWindow))
            {
                m_CoinBar.gameObject.SetActive(true);
                m_FreeCoinButton.gameObject.SetActive(true);
                m_Setting.gameObject.SetActive(true);
                m_OptionsRoot.gameObject.SetActive(true);
            }
        }
    }
}
