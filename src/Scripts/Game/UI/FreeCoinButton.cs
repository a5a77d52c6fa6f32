/*
 * Drives a button that grants coins for watching a rewarded video, switching among not-ready,
 * ready and cooling widgets. Awake caches the child widgets, hooks the NGUI click and subscribes
 * to two AdvertisementListener events. OnDestroy unsubscribes through InstanceNotAutoCreate, and
 * only when that is not null. A click acts only when the free-coin video is ready, and then goes
 * to overrideClick or to DoClick. DoClick hands WatchVideoSuc to the SDK's PlayVideo, and that
 * callback credits coins, opens GetCoinWindow and restarts the cooldown. Enable, Disable and
 * CheckState set the button's interactivity and its gray-scale look.
 */
using UnityEngine;
using Game.UI.Util;

namespace Game.UI
{
    public class FreeCoinButton : MonoBehaviour
    {
        private UIWidget m_FreeCoin_NoReady;
        private UIWidget m_FreeCoin_Ready;
        private UIWidget m_FreeCoin_Cooling;
        private UILabel m_LB_FreeCoin_CoolTime;

        private UIButton m_Btn_FreeCoin;

        /// <summary>
        /// When set, this replaces DoClick as the click action and receives this button. It still
        /// runs only after the ready check in _OnButtonClick.
        /// </summary>
        public System.Action<FreeCoinButton> overrideClick;

        void Awake()
        {
            m_FreeCoin_Ready = transform.Find("label_free_coin_ready").GetComponent<UIWidget>();
            m_FreeCoin_NoReady = transform.Find("label_free_coin_notready").GetComponent<UIWidget>();
            m_FreeCoin_Cooling = transform.Find("label_free_coin_cooling").GetComponent<UIWidget>();
            m_LB_FreeCoin_CoolTime = transform.Find("label_free_coin_cooling/Label").GetComponent<UILabel>();
            m_Btn_FreeCoin = GetComponent<UIButton>();
            // 监听事件
            EventDelegate.Add(m_Btn_FreeCoin.onClick, _OnButtonClick);
            UnitySingleton<AdvertisementListener>.Instance.onFreeCoinVideoCooldownChanged += OnFreeCoinVideoCooldownChanged;
            UnitySingleton<AdvertisementListener>.Instance.onIsCanWatchVideoChanged += OnIsCanWatchVideoChanged;
        }

        void OnDestroy()
        {
            if(UnitySingleton<AdvertisementListener>.InstanceNotAutoCreate != null)
            {
                UnitySingleton<AdvertisementListener>.InstanceNotAutoCreate.onFreeCoinVideoCooldownChanged -= OnFreeCoinVideoCooldownChanged;
                UnitySingleton<AdvertisementListener>.InstanceNotAutoCreate.onIsCanWatchVideoChanged -= OnIsCanWatchVideoChanged;
            }
        }

        private void _OnButtonClick()
        {
            // A click while the video is not ready does nothing, and overrideClick is not called
            // either.
            if(UnitySingleton<AdvertisementListener>.Instance.IsFreeCoinVideoReady())
            {
                if(overrideClick != null)
                {
                    overrideClick(this);
                }
                else
                {
                    DoClick();
                }
            }
        }

        private void DoClick()
        {
            if(GameHelper.CanWatchAdvertisementVideo()) // 有视频可看
            {
                CytarenSdk.PlayVideo(WatchVideoSuc);
            }
            else
            {
            }
        }

        private void WatchVideoSuc()
        {
            // The reward is read at callback time, and the same value is added and displayed. For
            // example, a PlayerAdGold of 50 adds 50 to PlayerHealth and passes coin = 50 to
            // GetCoinWindow.
            int addCoin = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerAdGold;
            UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerHealth += addCoin;

            // GetCoinWindow receives the amount under "coin" and the source under "type".
            UIWindowContextData showData = new UIWindowContextData("get_coin");
            showData["coin"] = addCoin;
            showData["type"] = "free_coin";
            MonoSingleton<UIManager>.Instance.ShowWindow<GetCoinWindow>(showData);

            // 开始新的视频冷却
            UnitySingleton<AdvertisementListener>.Instance.StartFreeCoinVideoCooldown();

            StatisticsHelper.SendGetCoin(addCoin, 0);
        }

        /// <summary>
        /// time is cast to int before formatting, so 90.7 becomes 90 and is then passed to
        /// TimeSecondsToString.
        /// </summary>
        private void OnFreeCoinVideoCooldownChanged(float time, bool isReady)
        {
            // The not-ready widget is hidden on every update, whichever branch follows.
            m_FreeCoin_NoReady.gameObject.SetActive(false);
            if(isReady)
            {
                m_FreeCoin_Ready.gameObject.SetActive(true);
                m_FreeCoin_Cooling.gameObject.SetActive(false);
            }
            else
            {
                m_FreeCoin_Ready.gameObject.SetActive(false);
                m_FreeCoin_Cooling.gameObject.SetActive(true);
                m_LB_FreeCoin_CoolTime.text = string.Format("in {0}", GameUtil.TimeSecondsToString((int)time, false));
            }
        }

        private void OnIsCanWatchVideoChanged(bool canWatch)
        {
            if(canWatch)
            {
                Enable(true);
            }
            else
            {
                Disable();
            }
        }

        /// <summary>
        /// Nothing happens if the button is already enabled. forceRefresh therefore only takes
        /// effect on the change from disabled to enabled.
        /// </summary>
        public void Enable(bool forceRefresh)
        {
            bool enableObtainCoin = m_Btn_FreeCoin.isEnabled;
            if(!enableObtainCoin)
            {
                UIHelper.SetButtonEnable(m_Btn_FreeCoin, true);
                m_FreeCoin_NoReady.gameObject.SetActive(false);
                if(m_Btn_FreeCoin.tweenTarget != null)
                {
                    // A gray scale of 0 undoes the full gray (1) that Disable applies to the tween
                    // target.
                    UIGrayScale.Get(m_Btn_FreeCoin.tweenTarget).SetGrayScale(0f);
                }

                if(forceRefresh)
                {
                    UnitySingleton<AdvertisementListener>.Instance.RefreshFreeCoinCooldownTimer(); // 做成立即刷新
                }
            }
        }

        /// <summary>
        /// Unlike Enable, this applies its changes every time, even when the button is already
        /// disabled.
        /// </summary>
        public void Disable()
        {
            UIHelper.SetButtonEnable(m_Btn_FreeCoin, false);
            m_FreeCoin_NoReady.gameObject.SetActive(true);
            if(m_Btn_FreeCoin.tweenTarget != null)
            {
                UIGrayScale.Get(m_Btn_FreeCoin.tweenTarget).SetGrayScale(1f);
            }
        }

        /// <summary>
        /// Derives the state by polling GameHelper.CanWatchAdvertisementVideo instead of waiting
        /// for onIsCanWatchVideoChanged. Enable(true) asks for a cooldown refresh only when it
        /// actually enables the button.
        /// </summary>
        public void CheckState()
        {
            if(GameHelper.CanWatchAdvertisementVideo())
            {
                Enable(true);
            }
            else
            {
                Disable();
            }
        }
    }
}
