/*
 * Pool of AudioSource GameObjects under one root, kept in an idle list and an in-use list. Play
 * calls take an idle source, creating one when the idle list is empty unless the cap is reached,
 * and return false when none can be had. Sources that finish playing go back to idle only when
 * OnUpdate runs, so OnUpdate must be called regularly. The stop methods return matching sources to
 * idle at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.Sound
{
	public class SoundSource
	{
		/// <summary>
		/// Keeps the clip separately so the stop methods can match on it; Reset clears it and
		/// deactivates the object.
		/// </summary>
		private class AudioSourceInfo
		{
			public AudioClip clip;

			public AudioSource source;

			public GameObject go;

			public void Reset()
			{
				this.clip = null;
				this.source.clip = null;
				this.go.SetActive(false);
				this.go.transform.localPosition = Vector3.zero;
			}
		}

		private List<AudioSourceInfo> m_AudioSourceIdleList = new List<AudioSourceInfo>();

		private List<AudioSourceInfo> m_AudioSourceUsingList = new List<AudioSourceInfo>();

		private Transform m_Root;

		/// <summary>
		/// Zero or less, including the default -1, means no limit on the number of sources.
		/// </summary>
		private int m_MaxCount;

		public int SourceCount
		{
			get
			{
				return this.m_AudioSourceIdleList.Count + this.m_AudioSourceUsingList.Count;
			}
		}

		/// <summary>
		/// Pre-creation is capped by maxCount. For example, preInitSourceCount 5 with maxCount 3
		/// creates 3 sources.
		/// </summary>
		public void Init(Transform root, int preInitSourceCount, int maxCount = -1)
		{
			this.m_Root = root;
			this.m_MaxCount = maxCount;
			for (int i = 0; i < preInitSourceCount; i++)
			{
				AudioSourceInfo audioSourceInfo = this.CreateAudioSource();
				if (audioSourceInfo != null)
				{
					this.m_AudioSourceIdleList.Add(audioSourceInfo);
				}
			}
		}

		public void OnUpdate()
		{
			// Iterates backward so RemoveAt does not skip the element that shifts into index i.
			for (int i = this.m_AudioSourceUsingList.Count - 1; i >= 0; i--)
			{
				AudioSourceInfo audioSourceInfo = this.m_AudioSourceUsingList[i];
				if (!audioSourceInfo.source.isPlaying)
				{
					audioSourceInfo.Reset();
					this.m_AudioSourceIdleList.Add(audioSourceInfo);
					this.m_AudioSourceUsingList.RemoveAt(i);
				}
			}
		}

		private AudioSourceInfo CreateAudioSource()
		{
			if (this.m_MaxCount > 0 && this.SourceCount >= this.m_MaxCount)
			{
				return null;
			}
			// Names run sound_0, sound_1 and so on, taken from the total count at creation time.
			GameObject gameObject = new GameObject(string.Format("sound_{0}", this.SourceCount));
			gameObject.transform.SetParent(this.m_Root, false);
			AudioSource audioSource = gameObject.AddComponent<AudioSource>();
			audioSource.playOnAwake = false;
			audioSource.loop = false;
			AudioSourceInfo audioSourceInfo = new AudioSourceInfo
			{
				source = audioSource,
				go = gameObject
			};
			// New sources start inactive and cleared, the same state as a recycled one.
			audioSourceInfo.Reset();
			return audioSourceInfo;
		}

		/// <summary>
		/// Takes the first idle source, moves it to the in-use list and activates it. Returns null
		/// only when the pool is empty and at its cap.
		/// </summary>
		private AudioSourceInfo PopIdleSource()
		{
			if (this.m_AudioSourceIdleList.Count == 0)
			{
				AudioSourceInfo audioSourceInfo = this.CreateAudioSource();
				if (audioSourceInfo != null)
				{
					this.m_AudioSourceIdleList.Add(audioSourceInfo);
				}
			}
			if (this.m_AudioSourceIdleList.Count > 0)
			{
				AudioSourceInfo audioSourceInfo = this.m_AudioSourceIdleList[0];
				this.m_AudioSourceIdleList.RemoveAt(0);
				this.m_AudioSourceUsingList.Add(audioSourceInfo);
				audioSourceInfo.go.SetActive(true);
				return audioSourceInfo;
			}
			return null;
		}

		public bool PlayClip2D(AudioClip clip, float volume = 1f)
		{
			AudioSourceInfo audioSourceInfo = this.PopIdleSource();
			if (audioSourceInfo != null)
			{
				audioSourceInfo.clip = clip;
				audioSourceInfo.source.clip = clip;
				audioSourceInfo.source.volume = volume;
				audioSourceInfo.source.loop = false;
				// spatialBlend 0 makes the sound fully 2D; PlayClip3D sets 1 and places the object
				// at the world position instead.
				audioSourceInfo.source.spatialBlend = 0f;
				audioSourceInfo.source.Play();
				return true;
			}
			return false;
		}

		public bool PlayClip3D(AudioClip clip, Vector3 atPosition, float volume = 1f)
		{
			AudioSourceInfo audioSourceInfo = this.PopIdleSource();
			if (audioSourceInfo != null)
			{
				audioSourceInfo.go.transform.position = atPosition;
				audioSourceInfo.clip = clip;
				audioSourceInfo.source.clip = clip;
				audioSourceInfo.source.volume = volume;
				audioSourceInfo.source.loop = false;
				audioSourceInfo.source.spatialBlend = 1f;
				audioSourceInfo.source.Play();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Matches clips by reference and ignores a null clip.
		/// </summary>
		public void StopClipAll(AudioClip clip)
		{
			if (clip != null)
			{
				for (int i = this.m_AudioSourceUsingList.Count - 1; i >= 0; i--)
				{
					AudioSourceInfo audioSourceInfo = this.m_AudioSourceUsingList[i];
					if (audioSourceInfo.clip == clip)
					{
						audioSourceInfo.source.Stop();
						audioSourceInfo.Reset();
						this.m_AudioSourceIdleList.Add(audioSourceInfo);
						this.m_AudioSourceUsingList.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// Matches by clip name, so it stops every source whose clip has that name.
		/// </summary>
		public void StopClipAll(string clipName)
		{
			for (int i = this.m_AudioSourceUsingList.Count - 1; i >= 0; i--)
			{
				AudioSourceInfo audioSourceInfo = this.m_AudioSourceUsingList[i];
				if (audioSourceInfo.clip != null && audioSourceInfo.clip.name == clipName)
				{
					audioSourceInfo.source.Stop();
					audioSourceInfo.Reset();
					this.m_AudioSourceIdleList.Add(audioSourceInfo);
					this.m_AudioSourceUsingList.RemoveAt(i);
				}
			}
		}

		public void StopAll()
		{
			if (this.m_AudioSourceUsingList.Count > 0)
			{
				// A forward loop is enough here because the whole in-use list is cleared
				// afterward.
				for (int i = 0; i < this.m_AudioSourceUsingList.Count; i++)
				{
					AudioSourceInfo audioSourceInfo = this.m_AudioSourceUsingList[i];
					audioSourceInfo.source.Stop();
					audioSourceInfo.Reset();
					this.m_AudioSourceIdleList.Add(audioSourceInfo);
				}
				this.m_AudioSourceUsingList.Clear();
			}
		}

		/// <summary>
		/// Finished sources stay in the in-use list until the next OnUpdate, so this can still
		/// return true briefly after playback ends.
		/// </summary>
		public bool IsPlaying()
		{
			return this.m_AudioSourceUsingList.Count > 0;
		}
	}
}
