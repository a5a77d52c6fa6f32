/*
 * Reports a GameObject's lifecycle to SceneMgr: Awake passes the active scene's name and this
 * GameObject, and OnDestroy clears the manager's current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Scene
{
	public class SceneDriver : MonoBehaviour
	{
		private void Awake()
		{
			CallAwakeScene(GetCurrentSceneName());
		}

		private void OnDestroy()
		{
			CallDestroyScene();
		}

		private string GetCurrentSceneName()
		{
			return SceneManager.GetActiveScene().name;
		}

		private void CallAwakeScene(string sceneName)
		{
			Singleton<SceneMgr>.Instance.InternalCall_AwakeScene(sceneName, base.gameObject);
		}

		private void CallDestroyScene()
		{
			Singleton<SceneMgr>.Instance.InternalCall_DestroyScene();
		}
	}
}
