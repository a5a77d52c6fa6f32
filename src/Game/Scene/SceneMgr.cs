/*
 * Maps scene names to BaseScene subclasses and keeps one live instance as the current scene.
 * OnInit registers four scene types by name. When a SceneDriver wakes, the active scene's name is
 * looked up, the registered type is created through its parameterless constructor, stored, and
 * bound to the driver's GameObject; destroying the driver drops that reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Scene
{
	public class SceneMgr : Singleton<SceneMgr>
	{
		private Dictionary<string, System.Type> m_ScenesDic = new Dictionary<string, System.Type>();

		private BaseScene m_CurrentScene;

		public BaseScene currentScene
		{
			get
			{
				return this.m_CurrentScene;
			}
		}

		protected override void OnInit()
		{
			this.RegisterScene<LoadingScene>(SceneLoader.GetSceneName(SceneType._Loading));
			this.RegisterScene<EnterScene>(SceneLoader.GetSceneName(SceneType.Enter));
			this.RegisterScene<LobbyScene>(SceneLoader.GetSceneName(SceneType.Lobby));
			this.RegisterScene<GameScene>(SceneLoader.GetSceneName(SceneType.Game));
		}

		public void RegisterScene<T>(string sceneName) where T : BaseScene
		{
			// Empty names are ignored, and the first registration of a name wins; later ones for
			// the same name are skipped without notice.
			if (!string.IsNullOrEmpty(sceneName) && !this.m_ScenesDic.ContainsKey(sceneName))
			{
				this.m_ScenesDic.Add(sceneName, typeof(T));
			}
		}

		public void InternalCall_AwakeScene(string sceneName, GameObject go)
		{
			System.Type scene = this.GetScene(sceneName);
			if (scene != null)
			{
				BaseScene baseScene = Activator.CreateInstance(scene) as BaseScene;
				if (baseScene != null)
				{
					this.m_CurrentScene = baseScene;
					baseScene.Bind(go);
				}
				return;
			}
			Debug.LogError(string.Format("the scene did not register! sceneName = {0}", sceneName));
		}

		public void InternalCall_DestroyScene()
		{
			this.m_CurrentScene = null;
		}

		/// <summary>
		/// Returns null for a null or empty name as well as an unregistered one, which the caller
		/// logs as an error.
		/// </summary>
		private System.Type GetScene(string sceneName)
		{
			if (!string.IsNullOrEmpty(sceneName))
			{
				System.Type result;
				if (this.m_ScenesDic.TryGetValue(sceneName, out result))
				{
					return result;
				}
			}
			return null;
		}
	}
}
