/*
 * Base window for guide steps on the Top layer without a mask; subclasses override OnAnyPress,
 * NextGuide and OnNotify. OnInit finds the first BubbleText below the window, including inactive
 * ones, and hides it. While running, OnUpdate calls OnAnyPress at most once per frame when any
 * touch begins. StartGuide turns this on, and ForceStop turns it off and deactivates the window.
 */
using System;
using UnityEngine;

namespace Game.UI.Guide
{
	/// <summary>
	/// 引导界面基类：气泡提示，任意点击，完成回调
	/// </summary>
	public abstract class BaseGuide : BaseWindow, IGuideUI
	{
		protected BubbleText m_Bubble;
		private bool m_IsRunning;

		public Action<IGuideUI> onFinish { get; set; }

		protected override void OnInitProperty(ref UIWindowProperty property)
		{
			property.windowType = UIWindowType.Top;
			property.bgMaskMode = UIWindowBgMaskMode.None;
		}

		protected override void OnInit()
		{
			m_Bubble = GetComponentInChildren<BubbleText>(true);
			m_Bubble.gameObject.SetActive(false);
		}

		public virtual int NextGuide()
		{
			return -1;
		}

		public virtual void StartGuide()
		{
			m_IsRunning = true;
		}

		/// <summary>
		/// 中止引导（切换场景前）：不再响应，并隐藏
		/// </summary>
		public virtual void ForceStop()
		{
			m_IsRunning = false;
			gameObject.SetActive(false);
		}

		public virtual void OnNotify(GuideNotifyType type, object param1, object param2)
		{
		}

		/// <summary>
		/// 任意点击屏幕
		/// </summary>
		protected virtual void OnAnyPress()
		{
		}

		protected override void OnUpdate()
		{
			if (!m_IsRunning)
				return;

			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					OnAnyPress();
					return;
				}
			}
		}
	}
}
