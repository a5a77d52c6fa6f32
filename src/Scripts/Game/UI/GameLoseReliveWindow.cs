/*
 * Shown after a level is lost, this window offers revival by watching a video or by paying coins,
 * or closing to accept the loss. OnBeforeShow takes a LevelEndInfo from the "info" key, fills the
 * reward texts according to the level's type and refreshes the coin bar. Both revive paths call
 * gameListener.Relive on the current GameScene first. Only then do they hide the window and send
 * statistics, and they show a tip when Relive returns false. Closing, by button or by
 * OnClickAndroidBack, reports a cancelled revive and a failed finish, then opens GameLoseWindow
 * with the same info.
 */
using System;
using UnityEngine;
using DG.Tweening;

using Game.Scene;

namespace Game.UI
{
    // 关卡失败界面
    [UIResPath("UI/Prefabs/Panel_GameLoseRelive")]
    public class GameLoseReliveWindow : BaseWindow, IWindowAnimation
    {
        private Transform m_Bg;
        private UILabel m_LB_LoseTitle;
        private UISprite m_SP_ReliveReward;
        private UILabel m_LB_ReliveReward_pre;
        private UILabel m_LB_ReliveReward;
        private UILabel m_LB_ReliveCoin;
        private CoinBar m_CoinBar;

        /// <summary>
        /// This keeps its previous value when a show passes null showData, and every statistics
        /// call reads it.
        /// </summary>
        private LevelEndInfo m_LevelEndInfo;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Popup2;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Bg = transform.Find("bg");
            m_LB_LoseTitle = transform.Find("bg/label_title").GetComponent<UILabel>();
            m_SP_ReliveReward = transform.Find("bg/icon_relive_reward").GetComponent<UISprite>();
            m_LB_ReliveReward_pre = transform.Find("bg/label_relive_reward_pre").GetComponent<UILabel>();
            m_LB_ReliveReward = transform.Find("bg/label_relive_reward").GetComponent<UILabel>();
            m_LB_ReliveCoin = transform.Find("bg/btn_cost_coin/Label").GetComponent<UILabel>();
            m_CoinBar = transform.Find("Anchor_TopRight/AssetBars/CoinBar").GetComponent<CoinBar>();
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            if(showData != null)
            {
                // The explicit cast throws if the stored value is not a LevelEndInfo.
                m_LevelEndInfo = (LevelEndInfo)showData["info"];
                ShowInfo(m_LevelEndInfo);
            }
            // The coin bar is refreshed on every show, even without showData.
            RefreshAssetInfo();
        }

        protected override void OnClickCollider(GameObject go)
        {
            if(go.name.Equals("btn_close"))
            {
                OnClickClose();
                SoundHelper.CloseWindow();
            }
            else if(go.name.Equals("btn_watch"))
            {
                ReliveByWatchVideo();
                SoundHelper.NormalButton();
            }
            else if(go.name.Equals("btn_cost_coin"))
            {
                ReliveByCostCoin();
                SoundHelper.NormalButton();
            }
            else if(go.name.Equals("btn_add_coin"))
            {
                MonoSingleton<UIManager>.Instance.ShowWindow<BuyCoinWindow>();
                SoundHelper.OpenWindow();
            }
        }

        public void OnClickAndroidBack() // Android: 按键返回
        {
            // A back press acts only on a window that is shown and not locked.
            if(IsShown && !IsLock)
            {
                OnClickClose();
            }
        }

        private void OnClickClose()
        {
            // Two events are sent before switching windows: the revive is reported as cancelled
            // and the level as finished with false.
            StatisticsHelper.SendReliveType(m_LevelEndInfo.LevelId, StatisticsHelper.ReliveType.Cancel);
            StatisticsHelper.SendLevelFinish(m_LevelEndInfo.LevelId, false);

            // 允许失败不复活
            UIWindowContextData showData = new UIWindowContextData();
            showData["info"] = m_LevelEndInfo;
            MonoSingleton<UIManager>.Instance.ShowWindow<GameLoseWindow>(showData);

            // GameLoseWindow is requested before this window calls Hide(false).
            Hide(false);
        }

        private void ShowInfo(LevelEndInfo info)
        {
            LevelSetInfo levelSetInfo = UnitySingleton<DataMgr>.Instance.GameLevelSetInfo;
            // A missing level detail logs an error and returns early. Every label, including the
            // relive coin cost, then keeps its text from the previous show.
            LevelSetInfoDetail levelSetInfoDetail = levelSetInfo.GetLevelSetInfoDetail(info.LevelId);
            if(levelSetInfoDetail == null)
            {
                Debug.LogError(string.Format("GameLoseWindow : ShowInfo() : levelDetail = null! levelId = {0}", info.LevelId));
                return;
            }

            // LevelType 0 offers extra PlayerRnum shown as a plain number. Any other type offers
            // PlayerRtime formatted by TimeSecondsToString. In both cases the amount is shown in
            // green after a "+", so an addReward of 3 reads "+" followed by a green "3".
            if(levelSetInfoDetail.LevelType == 0)
            {
                int addReward = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerRnum;
                m_LB_LoseTitle.localizationAgent.SetText(14);
                m_SP_ReliveReward.spriteName = "杆数";
                m_SP_ReliveReward.MakePixelPerfect();
                m_LB_ReliveReward_pre.localizationAgent.SetText(45, string.Empty);
                m_LB_ReliveReward.text = string.Format("+{0}", UITextTools.AddColorSymbol(addReward.ToString(), Color.green));
            }
            else
            {
                int addReward = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerRtime;

                m_LB_LoseTitle.localizationAgent.SetText(14);
                m_SP_ReliveReward.spriteName = "时间icon";
                m_SP_ReliveReward.MakePixelPerfect();
                m_LB_ReliveReward_pre.localizationAgent.SetText(7, string.Empty);
                m_LB_ReliveReward.text = string.Format("+{0}", UITextTools.AddColorSymbol(GameUtil.TimeSecondsToString(addReward, false), Color.green));
            }
            // The cost label shows PlayerRelive, the same value ReliveByCostCoin checks and
            // deducts.
            m_LB_ReliveCoin.text = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerRelive.ToString();
        }

        private void ReliveByWatchVideo()
        {
            if(GameHelper.CanWatchAdvertisementVideo()) // 有视频可看
            {
                GameHelper.WatchAdvertisementVideo(delegate(bool success)
                {
                    if(success)
                    {
                        // This requires the current scene to be a GameScene, because the as cast
                        // yields null otherwise.
                        bool reliveSuc = (Singleton<SceneMgr>.Instance.currentScene as GameScene).gameListener.Relive(); // 先尝试复活
                        if(reliveSuc)
                        {
                            Hide(true); // 后关闭界面

                            // The video path reports only the revive type. Unlike the coin path,
                            // it sends no SendRelive or SendUseCoin event.
                            StatisticsHelper.SendReliveType(m_LevelEndInfo.LevelId, StatisticsHelper.ReliveType.Video);
                        }
                        else
                        {
                            MessageTips.Show("relive failed!", MessageTipStyle.BottomRight, 1.5f, 1, 1);
                        }
                    }
                });
            }
            else // 无视频可看
            {
                // The localized message is formatted with "\n" as its argument. It is then shown
                // in a one-button box whose OK callback does nothing.
                string content = string.Format(LocalizationManager.GetWordMsgByID(20), /* "所有视频都以观看完\n敬请等待更新喔~" */
                    "\n");
                MessageBox.Show(null, content, LocalizationManager.GetWordMsgByID(40), string.Empty, delegate() { }/* OK */, null, null);
            }
        }

        private void ReliveByCostCoin()
        {
            int costCoin = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerRelive;
            // An equal balance is enough: with PlayerRelive 100 and PlayerHealth 100, the revive
            // proceeds and leaves 0. Otherwise BuyCoinWindow opens and this window is not hidden.
            if(UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerHealth >= costCoin)
            {
                bool reliveSuc = (Singleton<SceneMgr>.Instance.currentScene as GameScene).gameListener.Relive(); // 先尝试复活
                if(reliveSuc)
                {
                    // Coins are deducted only after Relive returns true, so a failed revive costs
                    // nothing.
                    UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerHealth -= costCoin;
                    Hide(true); // 后关闭界面

                    StatisticsHelper.SendRelive(m_LevelEndInfo.LevelId);
                    StatisticsHelper.SendReliveType(m_LevelEndInfo.LevelId, StatisticsHelper.ReliveType.Coin);
                    StatisticsHelper.SendUseCoin(costCoin, 0);
                }
                else
                {
                    MessageTips.Show("relive failed!", MessageTipStyle.BottomRight, 1.5f, 1, 1);
                }
            }
            else // 金币不足，跳转商店
            {
                MonoSingleton<UIManager>.Instance.ShowWindow<BuyCoinWindow>();
            }
        }

        private void RefreshAssetInfo()
        {
            m_CoinBar.Refresh();
        }

        public void EnterAnimation(Action onComplete)
        {
            // The pop-in matches FreeCoinWindow: bg scales from zero to one with OutBack over 0.25
            // seconds, then onComplete runs.
            m_Bg.localScale = Vector3.zero;
            m_Bg.DOScale(Vector3.one, 0.25f)
                .SetEase(Ease.OutBack)
                .OnComplete(delegate()
            {
                onComplete();
            });
        }

        public void ExitAnimation(Action onComplete)
        {
            m_Bg.DOScale(Vector3.zero, 0.25f)
                .SetEase(Ease.InBack)
                .OnComplete(delegate()
            {
                // The scale is restored to one after the shrink, before onComplete, so bg is not
                // left at zero scale.
                m_Bg.localScale = Vector3.one;
                onComplete();
            });
        }
    }
}
