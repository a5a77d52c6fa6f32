/*
 * An enumerator meant to be yielded from a coroutine. Each MoveNext raises the shared
 * ProgressInfo's currentProgress toward toProgress, reports the new value, and gives a
 * WaitForEndOfFrame as Current. It ends once currentProgress reaches the target.
 */
using System.Collections;
using UnityEngine;

namespace Game.Scene.Loader
{
	public class SmoothProgress : IEnumerator
	{
		private ProgressInfo m_ProgressInfo;

		private float m_ToProgress;

		private BaseLoader.LoadProgressDelegate m_ProgressNotify;

		private float m_SmoothStep;

		public object Current
		{
			get
			{
				return new WaitForEndOfFrame();
			}
		}

		/// <summary>
		/// Passing a null ProgressInfo by ref gives the caller the new instance, so later instances
		/// can continue from the same currentProgress.
		/// </summary>
		public SmoothProgress(ref ProgressInfo progressInfo, float toProgress, BaseLoader.LoadProgressDelegate progressNotify, float smoothStep = 0.016f)
		{
			if (progressInfo == null)
			{
				progressInfo = new ProgressInfo();
			}
			this.m_ProgressInfo = progressInfo;
			progressInfo.toProgress = toProgress;
			this.m_ProgressNotify = progressNotify;
			this.m_SmoothStep = smoothStep;
		}

		~SmoothProgress()
		{
			this.m_ProgressInfo = null;
			this.m_ProgressNotify = null;
		}

		public bool MoveNext()
		{
			if (this.m_ProgressInfo != null && this.m_ProgressInfo.currentProgress < this.m_ProgressInfo.toProgress)
			{
				// With the default step this adds 0.16 per frame and may overshoot the target.
				this.m_ProgressInfo.currentProgress += this.m_SmoothStep * BaseLoader.smoothMultiplier;
				if (this.m_ProgressNotify != null)
				{
					this.m_ProgressNotify(this.m_ProgressInfo.currentProgress);
				}
				return true;
			}
			return false;
		}

		public void Reset()
		{
		}
	}
}
