/*
 * Popup window that shows the result of a two-player match. OnInit caches the holder and coin bar
 * and adds a RoleInfo component to each role slot. It also subscribes to the interstitial-ad
 * return message, which OnDestroyWindow unsubscribes. On show it reads a LevelEndInfo from the
 * "info" key, sets names and portraits by play mode and marks the local player left and the other
 * right. It resets both roles, then runs an unscaled sequence that fades in the mask and holder
 * before starting the winner animation. Leaving hides the window, shows an ad and exits;
 * rematching starts at once or waits for the ad-return message.
 */
using System;
using UnityEngine;
using Game;
using DG.Tweening;

namespace Game.UI
{
	[UIResPath("UI/Prefabs/Panel_GameWinMulti")]
	public class GameWinMultiWindow : BaseWindow
	{
		protected override void OnInitProperty(ref UIWindowProperty property)
		{
			// bgMaskAlpha from this property is the target alpha for the mask fade in
			// CreateShowTween.
			property.windowType = UIWindowType.Popup2;
			property.bgMaskMode = UIWindowBgMaskMode.Black;
		}

		UIWidget m_Holder;
		CoinBar m_CoinBar;
		RoleInfo m_LeftRole;
		RoleInfo m_RightRole;
		UIWidget m_BgMaskWidget;
		Tween m_ShowTween;
		LevelEndInfo m_LevelEndInfo;
		/// <summary>
		/// Set only when a rematch opened an ad; cleared on each show and when the ad-return
		/// message starts the game.
		/// </summary>
		bool m_ShouldStartGame;

		protected override void OnInit()
		{
			m_Holder = transform.Find("holder").GetComponent<UIWidget>();
			m_CoinBar = transform.Find("holder/Anchor_TopRight/CoinBar").GetComponent<CoinBar>();
			m_LeftRole = transform.Find("holder/role_1").gameObject.AddComponent<RoleInfo>();
			m_RightRole = transform.Find("holder/role_2").gameObject.AddComponent<RoleInfo>();

			Singleton<Game.MsgEvent.MessageCenter>.Instance.AddListener("OnBackFromInterstitialAD", this.OnBackFromInterstitialADMsg);
		}

		protected override void OnDestroyWindow()
		{
			Singleton<Game.MsgEvent.MessageCenter>.Instance.RemoveListener("OnBackFromInterstitialAD", this.OnBackFromInterstitialADMsg);
		}

		protected override void OnBeforeShow(UIWindowContextData showData)
		{
			if (m_BgMaskWidget == null)
			{
				// The mask widget is looked up on the first show and reused afterwards.
				m_BgMaskWidget = m_BgMaskObj.GetComponent<UIWidget>();
			}

			RefreshAssetInfo();

			m_ShouldStartGame = false;
		}

		protected override void OnShow(UIWindowContextData showData)
		{
			// Without showData nothing is refreshed and m_LevelEndInfo keeps its previous value.
			if (showData != null)
			{
				m_LevelEndInfo = (LevelEndInfo)showData["info"];
				ShowResult();
			}
		}

		protected override void OnClickCollider(GameObject go)
		{
			// Buttons are told apart by their GameObject name.
			if (go.name.Equals("btn_add_coin"))
			{
				SoundHelper.OpenWindow();
				MonoSingleton<UIManager>.Instance.ShowWindow<BuyCoinWindow>();
			}
			else if (go.name.Equals("btn_leave"))
			{
				SoundHelper.NormalButton();
				DoLeave();
			}
			else if (go.name.Equals("btn_rematch"))
			{
				SoundHelper.OkButton();
				DoRematch();
			}
		}

		protected override void OnAndroidBackDown()
		{
			// The back key acts as Leave only while the window is shown and not locked.
			if (IsShown && !IsLock)
			{
				DoLeave();
			}
		}

		void DoLeave()
		{
			// The ad and level exit run in the hide callback, after the window is hidden.
			MonoSingleton<UIManager>.Instance.HideWindow(this, () => {
				// 显示退出游戏的插屏广告
				GameHelper.ShowInterstitialAD();

				GameHelper.ExitLevel();
			});
		}

		void DoRematch()
		{
			// If an ad is shown, the game start waits for OnBackFromInterstitialADMsg; otherwise
			// it starts now.
			if (GameHelper.ShowInterstitialAD())
			{
				m_ShouldStartGame = true;
			}
			else
			{
				GameHelper.StartGameWithGameMode(GlobalData.playMode);
			}
		}

		void OnBackFromInterstitialADMsg(Game.MsgEvent.MessageEvent msg)
		{
			if (m_ShouldStartGame)
			{
				// The flag is cleared before starting so a repeated ad-return message does not
				// start a second game.
				m_ShouldStartGame = false;
				GameHelper.StartGameWithGameMode(GlobalData.playMode);
			}
		}

		void RefreshAssetInfo()
		{
			m_CoinBar.Refresh();
		}

		void ShowResult()
		{
			// AI mode names the right side with word 77 and the player modes use 76; any other
			// mode keeps the previous names.
			switch (GlobalData.playMode)
			{
				case GameMode.PlayWithAI:
					m_LeftRole.SetInfo(LocalizationManager.GetWordMsgByID(75), "玩家头像1");
					m_RightRole.SetInfo(LocalizationManager.GetWordMsgByID(77), "玩家头像2");
					break;
				case GameMode.PlayWithPlayer:
				case GameMode.PlayForGuid:
					m_LeftRole.SetInfo(LocalizationManager.GetWordMsgByID(75), "玩家头像1");
					m_RightRole.SetInfo(LocalizationManager.GetWordMsgByID(76), "玩家头像2");
					break;
			}

			foreach (var playerData in m_LevelEndInfo.Players)
			{
				var player = playerData.Value;
				// The local player's result goes to the left slot, and every other player's result
				// goes to the right slot.
				var index = player.IsLocalPlayer ? 0 : 1;
				switch (index)
				{
					case 0:
						m_LeftRole.isWin = player.IsWin;
						break;
					case 1:
						m_RightRole.isWin = player.IsWin;
						break;
				}
			}

			if (m_ShowTween != null && m_ShowTween.IsPlaying())
			{
				m_ShowTween.Kill();
			}

			// Both roles are reset before the sequence so the winner starts hidden and scaled up
			// when the fade begins.
			m_LeftRole.BeforeShowState();
			m_RightRole.BeforeShowState();

			m_ShowTween = CreateShowTween(() =>
			{
				m_LeftRole.StartShowState();
				m_RightRole.StartShowState();
			});

			m_ShowTween.OnComplete(() => {
				m_ShowTween = null;
			});
		}

		Tween CreateShowTween(Action showWinner)
		{
			// Alphas are zeroed at once so nothing flashes before the sequence's first update.
			m_BgMaskWidget.alpha = 0;
			m_Holder.alpha = 0;

			// The mask fades in from 0 to 0.45 s and the holder from 0.4 to 1.0 s, so they overlap
			// by 0.05 s; showWinner runs at 1 s.
			Sequence showSeq = DOTween.Sequence();
			showSeq.Insert(0, DOTween.To(() =>
			{
				return 0.0f;
			}, (x) => {
				m_BgMaskWidget.alpha = Mathf.Lerp(0, WindowProperty.bgMaskAlpha, x);
			}, 1.0f, 0.45f));
			showSeq.Insert(0.4f, DOTween.To(() =>
			{
				return 0.0f;
			}, (x) => {
				m_Holder.alpha = x;
			}, 1.0f, 0.6f));
			showSeq.InsertCallback(1f, () => {
				showWinner();
			});
			// Runs on DOTween's independent update, unaffected by Time.timeScale.
			showSeq.SetUpdate(true);
			return showSeq;
		}

		class RoleInfo : MonoBehaviour
		{
			UISprite m_SP_Portrait;
			UILabel m_LB_Name;
			UISprite m_BgFlare;
			UISprite m_LoserMask;
			UISprite m_WinnerBorder;
			UISprite m_WinnerIcon;
			UILabel m_WinnerLabel;
			BaseUIEffect m_WinEff;
			Tween m_WinTween;
			TweenRotation m_BgFlareRotate;

			public bool isWin;

			void Awake()
			{
				m_SP_Portrait = transform.Find("bg_portrait/portrait").GetComponent<UISprite>();
				m_LB_Name = transform.Find("label_name").GetComponent<UILabel>();
				m_BgFlare = transform.Find("bgFlare").GetComponent<UISprite>();
				m_BgFlareRotate = m_BgFlare.GetComponent<TweenRotation>();
				m_BgFlareRotate.enabled = false;
				m_LoserMask = transform.Find("black_mask").GetComponent<UISprite>();
				m_WinnerBorder = transform.Find("board").GetComponent<UISprite>();
				m_WinnerIcon = transform.Find("sp_winner").GetComponent<UISprite>();
				m_WinnerLabel = transform.Find("label_winner").GetComponent<UILabel>();
				m_WinEff = transform.Find("eff_win").GetComponent<BaseUIEffect>();
				m_WinEff.Stop();

				// Every render of the winner label pushes the clip values to its material.
				m_WinnerLabel.onRender += OnWinnerLabelRender;
			}

			Vector4 m_WinnerLabelClipArgs;
			/// <summary>
			/// PlayWinTween drives this from 0 to 1 and BeforeShowState resets it to 0.
			/// </summary>
			float m_WinnerLabelClipAmount = 1f;
			Matrix4x4 m_WinnerLabelClipMatrix = Matrix4x4.identity;

			void OnWinnerLabelRender(Material mat)
			{
				// 设置参数，给shader用
				m_WinnerLabelClipArgs = new Vector4(m_WinnerLabel.width, m_WinnerLabel.height, m_WinnerLabel.width * 0.5f, m_WinnerLabel.height * 0.5f);
				m_WinnerLabelClipMatrix = m_WinnerLabel.transform.worldToLocalMatrix;

				// Size and transform are read on every render so changes to the label are picked
				// up without extra calls.
				mat.SetVector("_ClipArgs", m_WinnerLabelClipArgs);
				mat.SetMatrix("_ClipMatrix", m_WinnerLabelClipMatrix);
				mat.SetFloat("_ClipAmount", m_WinnerLabelClipAmount);
			}

			public void SetInfo(string name, string headSpriteName)
			{
				m_LB_Name.text = name;
				m_SP_Portrait.spriteName = headSpriteName;
			}

			/// <summary>
			/// Both outcomes are fully reset. A winner gets its icon at 10x scale with alpha 0 and
			/// label clip 0, and a loser gets the black mask with all winner pieces hidden.
			/// </summary>
			public void BeforeShowState()
			{
				m_WinEff.Stop();
				m_BgFlareRotate.enabled = false;

				if (isWin)
				{
					if (m_WinTween != null && m_WinTween.IsPlaying())
					{
						m_WinTween.Kill();
					}
					m_BgFlare.gameObject.SetActive(false);
					m_LoserMask.gameObject.SetActive(false);
					m_WinnerBorder.gameObject.SetActive(true);
					m_WinnerIcon.gameObject.SetActive(true);
					m_WinnerLabel.gameObject.SetActive(true);

					m_WinnerIcon.transform.localScale = Vector3.one * 10;
					m_WinnerIcon.alpha = 0;
					m_WinnerLabelClipAmount = 0f;
				}
				else
				{
					m_BgFlare.gameObject.SetActive(false);
					m_LoserMask.gameObject.SetActive(true);
					m_WinnerBorder.gameObject.SetActive(false);
					m_WinnerIcon.gameObject.SetActive(false);
					m_WinnerLabel.gameObject.SetActive(false);
				}
			}

			/// <summary>
			/// Losers have no animation; BeforeShowState already set their final look.
			/// </summary>
			public void StartShowState()
			{
				if (isWin)
				{
					PlayWinTween();
				}
			}

			void PlayWinTween()
			{
				// The icon scales 10x to 1x while fading in over 0.3 s, and the effect plays at
				// 0.3 s. The label clip runs 0 to 1 from 0.31 to 0.68 s, and after a 0.03 s gap
				// the flare appears and starts rotating.
				var seq = DOTween.Sequence();
				seq.Insert(0, DOTween.To(() => {
					return 0f;
				}, (x) => {
					m_WinnerIcon.transform.localScale = Vector3.Lerp(Vector3.one * 10, Vector3.one, x);
					m_WinnerIcon.alpha = x;
				}, 1f, 0.3f).SetEase(Ease.InSine));
				seq.InsertCallback(0.3f, () => {
					m_WinEff.Play();
				});
				seq.Insert(0.31f, DOTween.To(() => {
					return 0f;
				}, (x) => {
					m_WinnerLabelClipAmount = x;
				}, 1f, 0.37f));
				seq.AppendInterval(0.03f);
				seq.AppendCallback(() => {
					m_BgFlare.gameObject.SetActive(true);
					m_BgFlareRotate.enabled = true;
				});
				seq.SetUpdate(true);
				// Kept so the next BeforeShowState can kill this sequence if it is still playing.
				m_WinTween = seq;
			}
		}
	}
}
