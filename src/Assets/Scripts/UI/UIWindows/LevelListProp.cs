/*
 * Runs the overlay shown over the level list: coin and energy bars, a free-coin button and buttons
 * for buying coins or energy, settings and going back. The free-coin button state is rechecked on
 * every show and every reset, while the asset bars refresh only before showing. The back button
 * closes this overlay and the level list together and reopens the lobby.
 */
namespace Game.UI
{
    /// <summary>
    /// 關卡進入單提示(下方金幣按紐)
    /// </summary>
    [UIResPath("UI/Prefabs/Panel_LevelListProp")]
    public class LevelListProp : BaseWindow
    {
        private CoinBar m_CoinBar;
        private EnergyBar m_EnergyBar;
        private FreeCoinButton m_FreeCoinButton;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Normal;
            // No background mask, so the level list under this overlay stays visible and can still
            // be tapped.
            property.bgMaskMode = UIWindowBgMaskMode.None;   
        }

		protected override void OnInit()
		{
            m_CoinBar = transform.Find("Anchor_TopRight/AssetBars/CoinBar").GetComponent<CoinBar>();
            m_EnergyBar = transform.Find("Anchor_TopRight/AssetBars/EnergyBar").GetComponent<EnergyBar>();
            m_FreeCoinButton = transform.Find("Anchor_BottomRight/btn_freecoins").GetComponent<FreeCoinButton>();
		}

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            CheckFreeCoinEnable();
            RefreshAssetInfo();
        }

        /// <summary>
        /// Only the free-coin state is rechecked here; the coin and energy counts are not refreshed
        /// on reset.
        /// </summary>
        protected override void OnResetWindow()
        {
            CheckFreeCoinEnable();
        }

        /// 點擊響應
        protected override void OnClickCollider(UnityEngine.GameObject go)
        {
            if (go.name.Equals("btn_add_coin"))
            {
                SoundHelper.OpenWindow();
                MonoSingleton<UIManager>.Instance.ShowWindow<BuyCoinWindow>();
            }
            else if (go.name.Equals("btn_add_energy"))
            {
                SoundHelper.OpenWindow();
                MonoSingleton<UIManager>.Instance.ShowWindow<BuyEnergyWindow>();
            }
            else if (go.name.Equals("btn_setting"))
            {
				// The interstitial is requested before the settings window opens.
				CytarenSdk.Instance.ShowInterstitial();
                SoundHelper.OpenWindow();
                MonoSingleton<UIManager>.Instance.ShowWindow<SettingWindow>();
            }
            else if(go.name.Equals("btn_back"))
            {
                BackToLobby();
            }
        }


        public void BackToLobby()
        {
            // Both windows are hidden before the lobby is shown, so the lobby does not open on top
            // of the level list.
            MonoSingleton<UIManager>.Instance.HideWindow(this, true);
            MonoSingleton<UIManager>.Instance.HideWindow<LevelListWindow>(true);
            MonoSingleton<UIManager>.Instance.ShowWindow<LobbyWindow>();
        }
        
		private void CheckFreeCoinEnable()
		{
            m_FreeCoinButton.CheckState();
        }

        private void RefreshAssetInfo()
        {
            m_CoinBar.Refresh();
            m_EnergyBar.Refresh();
        }
    }
}
