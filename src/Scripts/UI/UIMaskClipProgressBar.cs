/*
 * Drives a clip-style bar from a 0..1 value. The value setter and Awake both run a one-time setup
 * that resolves the three transforms and caches their start positions and the full width. Apply
 * then offsets each part from those cached positions, so a setter called before Awake still works.
 */
using UnityEngine;

namespace Game.UI.Util
{
	/// <summary>
	/// 裁剪式进度条：前景 (clip_range/bar_score_fg) 固定不动，裁剪区域 (clip_range) 从左向右移动露出前景，
	/// 滑块 (bar_score_fg/bar_score_thumb) 跟随露出部分的右边缘
	/// </summary>
	public class UIMaskClipProgressBar : MonoBehaviour
	{
		public Transform clipRange;
		public Transform foreground;
		public Transform thumb;

		[SerializeField]
		float m_Value = 1f;

		bool m_Inited;
		Vector3 m_ClipRangeOriginPos;
		Vector3 m_ForegroundOriginPos;
		float m_ForegroundLeft;
		float m_FullWidth;

		public float value
		{
			get
			{
				return m_Value;
			}
			set
			{
				InitIfNeed();
				m_Value = Mathf.Clamp01(value);
				Apply();
			}
		}

		void Awake()
		{
			InitIfNeed();
			Apply();
		}

		void InitIfNeed()
		{
			if (m_Inited)
				return;
			m_Inited = true;

			if (clipRange == null)
				clipRange = transform.Find("clip_range");
			if (foreground == null && clipRange != null)
			{
				foreground = clipRange.Find("bar_score_fg");
				if (foreground == null && clipRange.childCount > 0)
					foreground = clipRange.GetChild(0);
			}
			if (thumb == null && foreground != null)
				thumb = foreground.Find("bar_score_thumb");

			if (clipRange != null)
				m_ClipRangeOriginPos = clipRange.localPosition;
			if (foreground != null)
			{
				m_ForegroundOriginPos = foreground.localPosition;
				UIWidget fgWidget = foreground.GetComponent<UIWidget>();
				if (fgWidget != null)
				{
					m_FullWidth = fgWidget.width;
					// Left edge relative to the widget's pivot: a left pivot gives 0, a centre
					// pivot with width 200 gives -100, and a right pivot gives -200.
					m_ForegroundLeft = -GetPivotOffsetX(fgWidget.pivot) * fgWidget.width;
				}
			}
			// Falls back to the clip range's widget when the foreground has no widget or zero
			// width; with neither, the width stays 0 and the bar never moves.
			if (m_FullWidth <= 0f && clipRange != null)
			{
				UIWidget clipWidget = clipRange.GetComponent<UIWidget>();
				if (clipWidget != null)
				{
					m_FullWidth = clipWidget.width;
					m_ForegroundLeft = -GetPivotOffsetX(clipWidget.pivot) * clipWidget.width;
				}
			}
		}

		void Apply()
		{
			// E.g. width 200 and value 0.25: the clip range moves -150 and the foreground +150, so
			// the foreground stays put on screen while 50 units show.
			float hideWidth = (1f - m_Value) * m_FullWidth;
			if (clipRange != null)
			{
				// 裁剪区域左移，只露出前景左侧 value 比例的部分
				clipRange.localPosition = m_ClipRangeOriginPos + new Vector3(-hideWidth, 0f, 0f);
			}
			if (foreground != null)
			{
				// 前景反向移动，保持在进度条上的位置不变
				foreground.localPosition = m_ForegroundOriginPos + new Vector3(hideWidth, 0f, 0f);
			}
			if (thumb != null)
			{
				Vector3 thumbPos = thumb.localPosition;
				// Thumb x is in the foreground's space, where its left edge stays fixed, so value
				// 0.25 with a centre pivot and width 200 puts it at -50.
				thumbPos.x = m_ForegroundLeft + m_Value * m_FullWidth;
				thumb.localPosition = thumbPos;
			}
		}

		static float GetPivotOffsetX(UIWidget.Pivot pivot)
		{
			switch (pivot)
			{
				case UIWidget.Pivot.TopLeft:
				case UIWidget.Pivot.Left:
				case UIWidget.Pivot.BottomLeft:
					return 0f;
				case UIWidget.Pivot.TopRight:
				case UIWidget.Pivot.Right:
				case UIWidget.Pivot.BottomRight:
					return 1f;
				default:
					return 0.5f;
			}
		}
	}
}
