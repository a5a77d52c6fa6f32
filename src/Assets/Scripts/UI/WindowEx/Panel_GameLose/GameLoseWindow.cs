/*
 * Shows the level-lost popup: it takes a LevelEndInfo from the show data, shows a fixed energy
 * cost and refreshes the energy bar. The OK button and the Android back key both go through
 * DoNext. DoNext hides this window, shows an interstitial ad and opens GameLoseTryAgainWindow,
 * handing it the same LevelEndInfo. The background pops in and out with scale tweens.
 */
using DG.Tweening;
using Game.Scene;
using System;
using UnityEngine;

namespace Game.UI
{
	[UIResPath("UI/Prefabs/Panel_GameLose")]
    public class GameLoseWindow : BaseWindow, IWindowAnimation
    {
		private Transform m_Bg;
		private UILabel m_LB_Title;
		private UILabel m_LB_EnergyCost;
		private EnergyBar m_EnergyBar;
		private LevelEndInfo m_LevelEndInfo;

		protected override void OnInitProperty(ref UIWindowProperty property)
		{
			property.windowType = UIWindowType.Popup2;
			property.bgMaskMode = UIWindowBgMaskMode.Black;
		}

		protected override void OnInit()
		{
			m_Bg = this.transform.Find("bg");
			m_LB_Title = this.transform.Find("bg/label_title").GetComponent<UILabel>();
			m_LB_EnergyCost = this.transform.Find("bg/sp_energy_cost/label_energy_cost").GetComponent<UILabel>();
			m_EnergyBar = this.transform.Find("Anchor_TopRight/AssetBars/EnergyBar").GetComponent<EnergyBar>();
		}


		protected override void OnBeforeShow(UIWindowContextData showData)
		{
			if (showData != null)
			{
				// The info is kept in a field so DoNext can forward it later. When showData is
				// null, whatever was stored on an earlier show stays.
				m_LevelEndInfo = (LevelEndInfo)showData["info"];
				this.ShowInfo(m_LevelEndInfo);
			}
			this.RefreshAssetInfo();
		}

		protected override void OnClickCollider(GameObject go)
		{
			if (go.name.Equals("btn_ok"))
			{
				// The lose event is sent before DoNext, so it fires only on the button path and
				// not on the Android back path.
				EventMsgHelper.SendEvent_GameReallyLose();
				SoundHelper.OpenWindow();
				this.DoNext();
			}
			else if (go.name.Equals("btn_add_energy"))
			{
				MonoSingleton<UIManager>.Instance.ShowWindow<BuyEnergyWindow>();
				SoundHelper.OpenWindow();
			}
		}

		public void OnClickAndroidBack()
		{
			// Back is ignored while the window is hidden or locked.
			if (this.IsShown && !this.IsLock)
			{
				DoNext();
			}
		}
		
		private void ShowInfo(LevelEndInfo info)
		{
			// The info argument is not read here, so the label shows the same text whatever the
			// level.
			m_LB_EnergyCost.text = "-1";
		}

		private void DoNext()
		{
			this.Hide(false);
			GameHelper.ShowInterstitialAD();
			UIWindowContextData data = new UIWindowContextData();
			// This may be null if the window was shown without data.
			data["info"] = this.m_LevelEndInfo;
			MonoSingleton<UIManager>.Instance.ShowWindow<GameLoseTryAgainWindow>(data);
		}

		private void RefreshAssetInfo()
		{
			m_EnergyBar.Refresh();
		}

		public void EnterAnimation(Action onComplete)
		{
			m_Bg.localScale = Vector3.zero;
			// The scale starts at zero and grows to full size, and OutBack makes it overshoot a
			// little before settling.
			m_Bg.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).OnComplete(delegate
			{
				onComplete();
			});
		}

		public void ExitAnimation(Action onComplete)
		{
			m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).OnComplete(delegate
			{
				// The scale is set back to one after shrinking so the transform is not left at
				// zero.
				m_Bg.localScale = Vector3.one;
				onComplete();
			});
		}
	}
}
