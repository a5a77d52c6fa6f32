/*
 * Holds a current and a target progress value, each clamped into the 0 to 1 range whenever it is
 * set, including by the constructors.
 */
using UnityEngine;

namespace Game.Scene.Loader
{
	public class ProgressInfo
	{
		private float m_CurrentProgress;

		private float m_ToProgress;

		public float currentProgress
		{
			get
			{
				return this.m_CurrentProgress;
			}
			set
			{
				// A value of 1.5 is stored as 1, and -0.2 is stored as 0.
				this.m_CurrentProgress = Mathf.Clamp01(value);
			}
		}

		public float toProgress
		{
			get
			{
				return this.m_ToProgress;
			}
			set
			{
				this.m_ToProgress = Mathf.Clamp01(value);
			}
		}

		public ProgressInfo()
		{
			this.currentProgress = 0f;
			this.toProgress = 0f;
		}

		public ProgressInfo(float currentProgress)
		{
			this.currentProgress = currentProgress;
			this.toProgress = 0f;
		}
	}
}
