/*
 * Bottom-layer UI window with no background mask that draws an aiming aid: one circle and three
 * lines, each line a bg widget with an fg child. SetLine maps world positions into UI space
 * through GameUtil, sizes and orients the widgets, and toggles them by the flags in the aim data.
 * The circle's size and world-to-local matrix are given to every line. Each line pushes those
 * values into its material from the widget's onRender callback, so line shaders receive clip data
 * in the circle's local space. Until the first SetLine, the widgets sit far off screen.
 */
using System;
using UnityEngine;

namespace Game.UI
{
	[UIResPath("UI/Prefabs/Panel_BallAimLine")]
	public class BallAimLineWindow : BaseWindow
	{
		private UIWidget m_CircleBg;

		private UIWidget m_CircleFg;

		private LineInfo m_Line_SrcArm;

		private LineInfo m_Line_SrcBall;

		private LineInfo m_Line_CollideBall;

		protected override void OnInitProperty(ref UIWindowProperty property)
		{
			property.windowType = UIWindowType.Bottom;
			property.bgMaskMode = UIWindowBgMaskMode.None;
		}

		protected override void OnInit()
		{
			// The prefab must contain children named circle, circle/fg, and line1 through line3,
			// each line with an fg child.
			this.m_CircleBg = base.transform.Find("circle").GetComponent<UIWidget>();
			this.m_CircleFg = base.transform.Find("circle/fg").GetComponent<UIWidget>();
			this.m_Line_SrcArm = new LineInfo
			{
				bg = base.transform.Find("line1").GetComponent<UIWidget>(),
				fg = base.transform.Find("line1/fg").GetComponent<UIWidget>()
			};
			this.m_Line_SrcBall = new LineInfo
			{
				bg = base.transform.Find("line2").GetComponent<UIWidget>(),
				fg = base.transform.Find("line2/fg").GetComponent<UIWidget>()
			};
			this.m_Line_CollideBall = new LineInfo
			{
				bg = base.transform.Find("line3").GetComponent<UIWidget>(),
				fg = base.transform.Find("line3/fg").GetComponent<UIWidget>()
			};
			this.m_Line_SrcArm.Init();
			this.m_Line_SrcBall.Init();
			this.m_Line_CollideBall.Init();
		}

		protected override void OnInitEnd()
		{
			this.MoveWidgetsOutScreen();
		}

		private void MoveWidgetsOutScreen()
		{
			// Only the bg widgets are moved, since the fg widgets are their children and move with
			// them.
			this.m_CircleBg.transform.position = new Vector3(-10000f, -10000f, 0f);
			this.m_Line_SrcArm.bg.transform.position = new Vector3(-10000f, -10000f, 0f);
			this.m_Line_SrcBall.bg.transform.position = new Vector3(-10000f, -10000f, 0f);
			this.m_Line_CollideBall.bg.transform.position = new Vector3(-10000f, -10000f, 0f);
		}

		public void SetLine(IBallAimData data)
		{
			if (data != null)
			{
				this.m_Line_SrcArm.SetActive(data.HasLine_SrcArm);
				this.m_Line_SrcBall.SetActive(data.HasLine_SrcBall);
				this.m_Line_CollideBall.SetActive(data.HasLine_CollideBall);
				this.m_CircleBg.gameObject.SetActive(data.HasCircle);
				this.m_CircleFg.gameObject.SetActive(data.HasCircle);
				Vector3 circlePos = GameUtil.TransformWorldPos_To_UIWorldPos(data.CirclePos);
				float circleRadius = GameUtil.WorldLength_To_UILength(data.CircleRadius);
				this.m_CircleBg.transform.position = circlePos;
				// Width is floor(2 × max(0, r + 2)). For example, a UI radius of 30 gives 64, and
				// any radius below -2 gives 0.
				this.m_CircleBg.width = Mathf.FloorToInt(2f * Mathf.Max(0f, circleRadius + 2f));
				// Re-anchors the foreground so it follows the background's new size.
				this.m_CircleFg.UpdateAnchors();
				// Any style other than Normal or Warning leaves the previous color in place.
				switch (data.style)
				{
				case BallAimStyle.Normal:
					this.m_CircleFg.color = Color.white;
					break;
				case BallAimStyle.Warning:
					this.m_CircleFg.color = Color.red;
					break;
				}
				// Holds the width, height and their halves; a 64 by 64 circle gives (64, 64, 32,
				// 32).
				Vector4 clipArgs = new Vector4(this.m_CircleBg.width, this.m_CircleBg.height, this.m_CircleBg.width * 0.5f, this.m_CircleBg.height * 0.5f);
				// Read after the circle has been moved, so the matrix reflects its new position.
				Matrix4x4 worldToLocalMatrix = this.m_CircleBg.transform.worldToLocalMatrix;
				this.m_Line_SrcArm.Set(data.LineStart_SrcArm, data.LineEnd_SrcArm, clipArgs, worldToLocalMatrix);
				this.m_Line_SrcBall.Set(data.LineStart_SrcBall, data.LineEnd_SrcBall, clipArgs, worldToLocalMatrix);
				this.m_Line_CollideBall.Set(data.LineStart_CollideBall, data.LineEnd_CollideBall, clipArgs, worldToLocalMatrix);
			}
		}

		private class LineInfo
		{
			/// <summary>
			/// Shader property IDs are looked up once and shared by every line.
			/// </summary>
			private static int m_PropertyID_ClipArgs = Shader.PropertyToID("_ClipArgs");

			private static int m_PropertyID_ClipMatrix = Shader.PropertyToID("_ClipMatrix");

			public UIWidget bg;

			public UIWidget fg;

			private Vector4 m_ClipArgs;

			private Matrix4x4 m_ClipMatrix = Matrix4x4.identity;

			public void Init()
			{
				if (this.bg != null)
				{
					this.bg.onRender += this.OnRenderBg;
				}
				if (this.fg != null)
				{
					this.fg.onRender += this.OnRenderFg;
				}
			}

			public void SetActive(bool active)
			{
				if (this.bg != null)
				{
					this.bg.gameObject.SetActive(active);
				}
				if (this.fg != null)
				{
					this.fg.gameObject.SetActive(active);
				}
			}

			/// <summary>
			/// Places bg at the start point, turns its right axis toward the end point, and sets
			/// its width to the distance in the parent's local space. The clip data is stored even
			/// when a widget is missing and is applied at the next render.
			/// </summary>
			public void Set(Vector3 start_world, Vector3 end_world, Vector4 clipArgs, Matrix4x4 clipMatrix)
			{
				if (this.bg != null && this.fg != null)
				{
					Vector3 start = GameUtil.TransformWorldPos_To_UIWorldPos(start_world);
					Vector3 end = GameUtil.TransformWorldPos_To_UIWorldPos(end_world);
					Vector3 localStart = this.bg.transform.parent.InverseTransformPoint(start);
					Vector3 localEnd = this.bg.transform.parent.InverseTransformPoint(end);
					this.bg.transform.position = start;
					this.bg.transform.right = end - start;
					this.bg.width = Mathf.FloorToInt(Vector3.Distance(localStart, localEnd));
					this.fg.UpdateAnchors();
				}
				this.m_ClipArgs = clipArgs;
				this.m_ClipMatrix = clipMatrix;
			}

			/// <summary>
			/// Runs each time the widget renders, giving bg and fg identical clip values.
			/// </summary>
			private void OnRenderBg(Material mat)
			{
				mat.SetVector(m_PropertyID_ClipArgs, this.m_ClipArgs);
				mat.SetMatrix(m_PropertyID_ClipMatrix, this.m_ClipMatrix);
			}

			private void OnRenderFg(Material mat)
			{
				mat.SetVector(m_PropertyID_ClipArgs, this.m_ClipArgs);
				mat.SetMatrix(m_PropertyID_ClipMatrix, this.m_ClipMatrix);
			}
		}
	}
}
