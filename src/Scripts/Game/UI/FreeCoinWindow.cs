/*
 * Runs a popup offering coins in exchange for watching an ad video. OnBeforeShow fills the
 * description and shows the PlayerAdGold amount in yellow. The close button calls Hide(true),
 * while the video button goes through GameHelper.WatchAdvertisementVideo. On success the coins are
 * added to PlayerHealth, the window calls Hide(false), GetCoinWindow opens and a new cooldown
 * starts, the same reward path FreeCoinButton uses. EnterAnimation and ExitAnimation scale the bg
 * transform over 0.25 seconds.
 */
using UnityEngine;
using DG.Tweening;

using System;

namespace Game.UI
{
    // 免费金币界面
    [UIResPath("UI/Prefabs/Panel_FreeCoin")]
    public class FreeCoinWindow : BaseWindow, IWindowAnimation
    {
        private Transform m_Bg;

        private UILabel m_LB_Description;

        private UILabel m_LB_Coin;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Top2;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Bg = transform.Find("bg");
            m_LB_Description = transform.Find("bg/label_description").GetComponent<UILabel>();
            m_LB_Coin = transform.Find("bg/coin/label_coin").GetComponent<UILabel>();
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            m_LB_Description.localizationAgent.SetText(19); // "观看视频，免费获取~NUM~金币"
            // The amount is read on each show, so a changed PlayerAdGold appears the next time the
            // window opens. For example, 50 becomes "+50" wrapped in yellow by AddColorSymbol.
            int adCoin = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerAdGold;
            m_LB_Coin.text = UITextTools.AddColorSymbol(string.Format("+{0}", adCoin), Color.yellow);
        }

        protected override void OnClickCollider(GameObject go)
        {
            if(go.name.Equals("btn_close"))
            {
                SoundHelper.CloseWindow();
                Hide(true);
            }
            else if(go.name.Equals("btn_video"))
            {
                SoundHelper.NormalButton();
                GetFreeCoin();
            }
        }

        private void GetFreeCoin()
        {
            // When the callback reports false, nothing changes and the window stays open.
            GameHelper.WatchAdvertisementVideo(delegate(bool success)
            {
                if(success)
                {
                    // The amount is read again here rather than taken from the label, so the grant
                    // matches the current PlayerAdGold.
                    int addCoin = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerAdGold;
                    UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerHealth += addCoin;

                    Hide(false);

                    UIWindowContextData showData = new UIWindowContextData("get_coin");
                    showData["coin"] = addCoin;
                    showData["type"] = "free_coin";
                    MonoSingleton<UIManager>.Instance.ShowWindow<GetCoinWindow>(showData);

                    // 开始新的视频冷却
                    UnitySingleton<AdvertisementListener>.Instance.StartFreeCoinVideoCooldown();

                    StatisticsHelper.SendGetCoin(addCoin, 0);
                }
            });
        }

        public void EnterAnimation(Action onComplete)
        {
            // Starting from zero scale lets the OutBack ease grow the panel, overshooting past 1
            // before settling.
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
                // The scale is reset to one once the shrink finishes and before onComplete runs,
                // so bg is not left at zero scale.
                m_Bg.localScale = Vector3.one;
                onComplete();
            });
        }
    }
}
