/*
 * Abstract scene loader that runs six loading stages one after another as coroutines on the shared
 * CoroutineController. Each stage reports its own progress from 0 to 1. That value is scaled by
 * the stage's weight, and the weighted values of all stages are summed into totalProgress, which
 * is broadcast as a "SceneLoadingProgress" message. LoadAsync starts a run unless one is already
 * in progress. A run resets progress, awaits LoadAsyncProcess, forces the total to 1, waits one
 * frame, then sets isDone and calls onComplete. Subclasses supply the scene name and may override
 * the later stages and their weights.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game.MsgEvent;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Scene.Loader
{
	public abstract class BaseLoader : ILoader
	{
		public delegate void LoadProgressDelegate(float progress);

		protected enum LoadType
		{
			LoadScene,
			InitScene,
			LoadData,
			InitData,
			LoadStory,
			InitStory
		}

		public const float smoothMultiplier = 10f;

		private float m_TotalProgress;

		private bool m_IsDone;

		private bool m_IsLoading;

		private Dictionary<LoadType, float> m_ProgressDic = new Dictionary<LoadType, float>();

		public BaseLoader()
		{
			// Every stage gets a key with value 0 up front, so SetProgress can always index and
			// sum all of them.
			LoadType[] loadTypes = Enum.GetValues(typeof(LoadType)) as LoadType[];
			for (int i = 0; i < loadTypes.Length; i++)
			{
				this.m_ProgressDic.Add(loadTypes[i], 0f);
			}
		}

		public float totalProgress
		{
			get
			{
				return this.m_TotalProgress;
			}
		}

		public bool isDone
		{
			get
			{
				return this.m_IsDone;
			}
		}

		/// <summary>
		/// Stores this stage's weighted share and re-sums every stage. For example, LoadScene with
		/// weight 1 at progress 0.5 stores 0.5. If the other stages are still 0, the total sent is
		/// 0.5.
		/// </summary>
		private void SetProgress(LoadType loadType, float progress)
		{
			progress = Mathf.Clamp01(progress);
			float progressWeight = this.GetProgressWeight(loadType);
			this.m_ProgressDic[loadType] = Mathf.Lerp(0f, progressWeight, progress);
			float total = 0f;
			using (Dictionary<LoadType, float>.Enumerator enumerator = this.m_ProgressDic.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<LoadType, float> current = enumerator.Current;
					total += current.Value;
				}
			}
			this.OnProgressChanged(total);
		}

		/// <summary>
		/// The total is clamped again here, so stage weights that add up to more than 1 cap at 1
		/// instead of overshooting.
		/// </summary>
		private void OnProgressChanged(float progress)
		{
			progress = Mathf.Clamp01(progress);
			this.m_TotalProgress = progress;
			MessageEvent messageEvent = new MessageEvent("SceneLoadingProgress", this);
			messageEvent["progress"] = progress;
			messageEvent.Send();
		}

		private void ResetProgress()
		{
			// The keys are copied first so the loop does not enumerate the same dictionary it
			// writes to.
			List<LoadType> list = new List<LoadType>(this.m_ProgressDic.Keys);
			foreach (LoadType current in list)
			{
				this.m_ProgressDic[current] = 0f;
			}
			this.m_TotalProgress = 0f;
		}

		/// <summary>
		/// By default only scene loading counts toward the total. A subclass that reports progress
		/// from another stage must also override this, or those reports add 0.
		/// </summary>
		protected virtual float GetProgressWeight(LoadType loadType)
		{
			switch (loadType)
			{
			case LoadType.LoadScene:
				return 1f;
			case LoadType.InitScene:
				return 0f;
			case LoadType.LoadData:
				return 0f;
			case LoadType.InitData:
				return 0f;
			case LoadType.LoadStory:
				return 0f;
			case LoadType.InitStory:
				return 0f;
			default:
				return 0f;
			}
		}

		/// <summary>
		/// Unity holds an async load at progress 0.9 while allowSceneActivation is false. That is
		/// why the first loop waits for 0.9, and activation is only allowed once the displayed bar
		/// has ramped to 1.
		/// </summary>
		protected IEnumerator LoadScene(LoadProgressDelegate progressNotify, object param)
		{
			float displayProgress = 0f;
			float toProgress = 0f;
			// Throws when the subclass gives no scene name, before any load starts.
			string sceneName = this.GetScaneName();
			if (string.IsNullOrEmpty(sceneName))
			{
				throw new Exception("sceneName can't be Null or Empty");
			}
			AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
			operation.allowSceneActivation = false;
			while (operation.progress < 0.9f)
			{
				toProgress = operation.progress;
				while (displayProgress < toProgress)
				{
					// The displayed value advances 0.16 per frame (0.016 × 10) until it passes the
					// operation's progress. It can pass 1, for example 0.96 + 0.16 = 1.12, but
					// SetProgress clamps it.
					displayProgress += 0.016f * smoothMultiplier;
					progressNotify(displayProgress);
					yield return new WaitForEndOfFrame();
				}
				yield return new WaitForEndOfFrame();
			}
			toProgress = 1f;
			while (displayProgress < toProgress)
			{
				displayProgress += 0.016f * smoothMultiplier;
				progressNotify(displayProgress);
				yield return new WaitForEndOfFrame();
			}
			// The loaded scene is activated only after the bar is full, and yielding the operation
			// waits until activation finishes.
			operation.allowSceneActivation = true;
			yield return operation;
			yield break;
		}

		protected virtual IEnumerator InitScene(LoadProgressDelegate progressNotify, object param)
		{
			yield break;
		}

		protected virtual IEnumerator LoadData(LoadProgressDelegate progressNotify, object param)
		{
			yield break;
		}

		protected virtual IEnumerator InitData(LoadProgressDelegate progressNotify, object param)
		{
			yield break;
		}

		protected virtual IEnumerator LoadStory(LoadProgressDelegate progressNotify, object param)
		{
			yield break;
		}

		protected virtual IEnumerator InitStory(LoadProgressDelegate progressNotify, object param)
		{
			yield break;
		}

		/// <summary>
		/// The stages run in a fixed order, each awaited to completion with an end-of-frame wait
		/// between them. Each callback writes only its own stage's slot.
		/// </summary>
		protected virtual IEnumerator LoadAsyncProcess(object param)
		{
			yield return null;
			yield return UnitySingleton<CoroutineController>.Instance.StartCoroutine(this.LoadScene(delegate(float p)
			{
				this.SetProgress(LoadType.LoadScene, p);
			}, param));
			yield return new WaitForEndOfFrame();
			yield return UnitySingleton<CoroutineController>.Instance.StartCoroutine(this.InitScene(delegate(float p)
			{
				this.SetProgress(LoadType.InitScene, p);
			}, param));
			yield return new WaitForEndOfFrame();
			yield return UnitySingleton<CoroutineController>.Instance.StartCoroutine(this.LoadData(delegate(float p)
			{
				this.SetProgress(LoadType.LoadData, p);
			}, param));
			yield return new WaitForEndOfFrame();
			yield return UnitySingleton<CoroutineController>.Instance.StartCoroutine(this.InitData(delegate(float p)
			{
				this.SetProgress(LoadType.InitData, p);
			}, param));
			yield return new WaitForEndOfFrame();
			yield return UnitySingleton<CoroutineController>.Instance.StartCoroutine(this.LoadStory(delegate(float p)
			{
				this.SetProgress(LoadType.LoadStory, p);
			}, param));
			yield return new WaitForEndOfFrame();
			yield return UnitySingleton<CoroutineController>.Instance.StartCoroutine(this.InitStory(delegate(float p)
			{
				this.SetProgress(LoadType.InitStory, p);
			}, param));
			yield break;
		}

		public void LoadAsync(object param, Action onComplete)
		{
			// Unity runs a started coroutine synchronously up to its first yield, so _LoadAsync
			// sets m_IsLoading before this call returns. A second call made right away is
			// therefore ignored.
			if (this.m_IsLoading)
			{
				return;
			}
			UnitySingleton<CoroutineController>.Instance.StartCoroutine(this._LoadAsync(param, onComplete));
		}

		private IEnumerator _LoadAsync(object param, Action onComplete)
		{
			this.ResetProgress();
			this.m_IsDone = false;
			this.m_IsLoading = true;
			yield return UnitySingleton<CoroutineController>.Instance.StartCoroutine(this.LoadAsyncProcess(param));
			// Forces the total to 1 even if the stage weights did not sum to it.
			this.OnProgressChanged(1f);
			// One frame passes between the final progress message and isDone turning true.
			yield return null;
			this.m_IsDone = true;
			this.m_IsLoading = false;
			if (onComplete != null)
			{
				onComplete();
			}
			yield break;
		}

		/// <summary>
		/// A null or empty result makes LoadScene throw.
		/// </summary>
		protected abstract string GetScaneName();
	}
}
