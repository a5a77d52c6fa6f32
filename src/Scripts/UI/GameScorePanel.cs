/*
 * Shows the level score as a number, a three-segment progress bar and three stars, and animates
 * changes between scores. SetScore starts a half-second tween from the score currently shown to
 * the new one. Each step turns a score into a star count and bar fill through
 * CalculateShowScoreInfo, using the level's three star thresholds from DataMgr. ShowScore then
 * writes the label, bar and star sprites, playing an effect and sound for newly reached stars.
 * Pressing a star pops up the current score over that star's threshold, and releasing fades the
 * popup out after a delay.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Game.UI.Util;
using DG.Tweening;

namespace Game.UI
{
	public class GameScorePanel : MonoBehaviour
	{
		UILabel m_LB_Score;
		UIMaskClipProgressBar m_Bar_Score;
		Transform m_Bar_ScoreThumb;
		List<StarInfo> m_StarInfoList = new List<StarInfo>();
		/// <summary>
		/// -1 means nothing has been shown yet, so the first ShowScore with zero stars still counts
		/// as a change and sets every star sprite.
		/// </summary>
		int m_PreviousShowStarCount = -1;
		/// <summary>
		/// Value currently on the label, rewritten every tween step; a new SetScore animates from
		/// here, so an interrupted tween continues from what is on screen.
		/// </summary>
		int m_ShowCurrentScore;
		/// <summary>
		/// Latest target from SetScore, set at once; the star popup shows this rather than the
		/// animating value.
		/// </summary>
		int m_CurrentScore;
		Transform m_StarRequireRoot;
		UIWidget m_StarRequireScoreWidget;
		Tween m_FadeTween;
		Tween m_ScoreProgressTween;
		public Transform ScroeBarThumb{ get { return m_Bar_ScoreThumb; } }

		void Awake()
		{
			m_LB_Score = transform.Find("label_score").GetComponent<UILabel>();
			m_Bar_Score = transform.Find("bar_score").GetComponent<UIMaskClipProgressBar>();
			m_Bar_ScoreThumb = transform.Find("bar_score/clip_range/bar_score_fg/bar_score_thumb");
			m_StarRequireRoot = transform.Find("star_require_score");
			m_StarRequireScoreWidget = m_StarRequireRoot.Find("bg").GetComponent<UIWidget>();
			// The requirement popup stays hidden until a star is pressed.
			m_StarRequireRoot.gameObject.SetActive(false);

			m_StarInfoList.Add(new StarInfo(1, transform.Find("bar_score/panel_stars/star_1")));
			m_StarInfoList.Add(new StarInfo(2, transform.Find("bar_score/panel_stars/star_2")));
			m_StarInfoList.Add(new StarInfo(3, transform.Find("bar_score/panel_stars/star_3")));

			for (int i = 0; i < m_StarInfoList.Count; i++)
			{
				m_StarInfoList[i].onStarPress = OnStarPress;
			}

			// playGetStarEff is false so the initial reset plays no star effect or sound.
			ShowScore(0, 0, 0f, false);
		}

		public void SetScore(int score, int starCount)
		{
			// Kills a running tween so that two tweens never write the label and bar at once.
			if (m_ScoreProgressTween != null &&	m_ScoreProgressTween.IsPlaying())
			{
				m_ScoreProgressTween.Kill();
			}
			var curScore = m_ShowCurrentScore;
			// The getter returns 0 and the tween runs x to 1 over 0.5 s, using x only as a Lerp
			// factor. From 120 to 300, x = 0.5 shows 210.
			m_ScoreProgressTween = DOTween.To(() =>
			{
				return 0f;
			}, (x) => {
				var showScore = (int)(Mathf.Lerp(curScore, score, x));
				int showStarCount;
				float showProgress;
				CalculateShowScoreInfo(showScore, out showStarCount, out showProgress);
				ShowScore(showScore, showStarCount, showProgress, true);
			}, 1.0f, 0.5f)
			.OnComplete(() =>
			{
				int showStarCount;
				float showProgress;
				CalculateShowScoreInfo(score, out showStarCount, out showProgress);
				// The last frame shows the exact score and the caller's starCount, with the bar
				// fill still derived from the score.
				ShowScore(score, starCount, showProgress, true);
			});
			m_CurrentScore = score;
		}

		private void CalculateShowScoreInfo(int showScore, out int showStarCount, out float showProgressPercent)
		{
			int starRequireScore1, starRequireScore2, starRequireScore3;
			GetStarRequireScore(out starRequireScore1, out starRequireScore2, out starRequireScore3);

			var singleBarPercentArray = new float[]{ 0, 0, 0 };
			// Each star's share of the full bar; the three shares sum to 1.
			var starBarPercentArray = new float[]{ 0.33f, 0.33f, 0.34f };

			// The star count comes from GameUtil for the current level id, and the switch uses it
			// to pick which segment is partly filled; counts outside 0 to 3 leave the bar at 0.
			showStarCount = GameUtil.CalculateStarCount(DataMgr.Instance.GameLevelInfo.id, showScore);
			switch (showStarCount)
			{
				case 0:
					singleBarPercentArray[0] = (float)showScore / (float)starRequireScore1;
					break;
				case 1:
					singleBarPercentArray[0] = 1.0f;
					singleBarPercentArray[1] = (float)(showScore - starRequireScore1) / (float)(starRequireScore2 - starRequireScore1);
					break;
				case 2:
					singleBarPercentArray[0] = 1.0f;
					singleBarPercentArray[1] = 1.0f;
					// With thresholds 100, 250 and 400 and score 325 (two stars), this is
					// (325-250)/150 = 0.5, so the bar is 0.33 + 0.33 + 0.5*0.34 = 0.83.
					singleBarPercentArray[2] = (float)(showScore - starRequireScore2) / (float)(starRequireScore3 - starRequireScore2);
					break;
				case 3:
					singleBarPercentArray[0] = 1.0f;
					singleBarPercentArray[1] = 1.0f;
					singleBarPercentArray[2] = 1.0f;
					break;
				default:
					break;
			}

			var tempPercentValue = 0f;
			for (int i = 0; i < singleBarPercentArray.Length; i++)
			{
				tempPercentValue += singleBarPercentArray[i] * starBarPercentArray[i];
			}

			showProgressPercent = tempPercentValue;
		}

		private void ShowScore(int score, int starCount, float progressPercent, bool playGetStarEff)
		{
			m_ShowCurrentScore = score;
			m_LB_Score.text = score.ToString();
			// Fills of 0.0001 or less show an empty bar, while any larger fill is raised to at
			// least 0.037 so it stays visible; 0.01 shows as 0.037.
			if (progressPercent > 0.0001f)
			{
				m_Bar_Score.value = Mathf.Max(0.037f, Mathf.Clamp01(progressPercent));
			}
			else
			{
				m_Bar_Score.value = 0f;
			}

			// Star sprites are rewritten only when the shown count changes, so tween steps inside
			// one segment skip this work.
			if (starCount != m_PreviousShowStarCount)
			{
				m_StarInfoList.ForEach((starInfo) =>
				{
					Array.ForEach(starInfo.starSprites, (spStar) =>
					{
						spStar.spriteName = starInfo.starIndex > starCount ? "3_star_2" : "3_star_1";
					});

					// The effect plays only for stars newly crossed: going from 1 to 3 plays stars
					// 2 and 3, and a drop plays none.
					if (playGetStarEff && starInfo.starIndex > m_PreviousShowStarCount && starInfo.starIndex <= starCount)
					{
						starInfo.starEff.Play();
						SoundManager.Instance.PlaySound2D("Star #1");
					}
				});
				m_PreviousShowStarCount = starCount;
			}
		}

		void OnStarPress(StarInfo starInfo, bool isPress)
		{
			if (isPress)
			{
				// A fade left running from an earlier release is killed and alpha reset to 1 so it
				// can't hide the new popup.
				if (m_FadeTween != null && m_FadeTween.IsPlaying())
				{
					m_FadeTween.Kill();
					m_FadeTween = null;
				}
				m_StarRequireRoot.position = starInfo.pos_score_show.position;
				m_StarRequireRoot.gameObject.SetActive(true);
				m_StarRequireScoreWidget.alpha = 1;

				int starRequireScore1, starRequireScore2, starRequireScore3;
				GetStarRequireScore(out starRequireScore1, out starRequireScore2, out starRequireScore3);
				int starRequireScore = 0;
				switch (starInfo.starIndex)
				{
					case 1:
						starRequireScore = starRequireScore1;
						break;
					case 2:
						starRequireScore = starRequireScore2;
						break;
					case 3:
						starRequireScore = starRequireScore3;
						break;
					default:
						break;
				}
				// Shows, for example, "180/250"; a starIndex outside 1 to 3 shows 0 as the
				// requirement.
				m_StarRequireRoot.Find("bg/label").GetComponent<UILabel>().text = string.Format("{0}/{1}", m_CurrentScore, starRequireScore);
			}
			else
			{
				// On release, the tween waits 3 s, fades alpha from 1 to 0 over 0.5 s, then hides
				// the popup and clears the handle.
				m_FadeTween = DOTween.To(() => {
					return 1f;
				}, (x) => {
					m_StarRequireScoreWidget.alpha = x;
				}, 0, 0.5f)
				.SetDelay(3.0f)
				.OnComplete(() => {
					m_StarRequireRoot.gameObject.SetActive(false);
					m_FadeTween = null;
				});
			}
		}

		/// <summary>
		/// Thresholds come from the level-set detail entry matching the current level id.
		/// </summary>
		void GetStarRequireScore(out int _1StarScore, out int _2StarScore, out int _3StarScore)
		{
			var curLevelInfo = DataMgr.Instance.GameLevelInfo;
			var curLevelSetInfo = DataMgr.Instance.GameLevelSetInfo;

			var curLevelInfoDetail = curLevelSetInfo.GetLevelSetInfoDetail(curLevelInfo.id);
			_1StarScore = curLevelInfoDetail.LevelStar1Point;
			_2StarScore = curLevelInfoDetail.LevelStar2Point;
			_3StarScore = curLevelInfoDetail.LevelStar3Point;
		}

		/// <summary>
		/// Binds one star's child objects; the effect is initialised and stopped in the constructor
		/// so it does not show until a star is earned.
		/// </summary>
		class StarInfo
		{
			public int starIndex;
			public Transform starRoot;
			public UISprite[] starSprites;
			public BaseUIEffect starEff;
			public Transform pos_score_show;
			public Action<StarInfo, bool> onStarPress;

			public StarInfo(int starIndex, Transform starRoot)
			{
				this.starIndex = starIndex;
				this.starRoot = starRoot;
				starSprites = starRoot.Find("sp_stars").GetComponentsInChildren<UISprite>();
				// Presses on the collider reach _OnStarPress, which forwards them to onStarPress;
				// the panel assigns that in Awake after construction.
				UIEventListener.Get(starRoot.Find("click_collider").gameObject).onPress = _OnStarPress;
				starEff = starRoot.Find("eff").GetComponent<BaseUIEffect>();
				starEff.Init();
				starEff.Stop();
				pos_score_show = starRoot.Find("pos_score_show");
			}

			void _OnStarPress(GameObject go, bool isPress)
			{
				if (onStarPress != null)
				{
					onStarPress(this, isPress);
				}
			}
		}
	}
}
