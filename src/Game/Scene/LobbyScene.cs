/*
 * Lobby scene. On Awake it preloads dialogs and level windows and subscribes to UIManager's show,
 * hide and destroy events so the background music follows the level list window. On start it opens
 * windows chosen by the ShowType passed in the scene context. OnDestroy unsubscribes through
 * InstanceNotAutoCreate, so tearing down the scene does not create a UIManager.
 */
using Game.UI;
using UnityEngine;

namespace Game.Scene
{
	public class LobbyScene : BaseScene
	{
		public enum ShowType
		{
			Normal,
			LevelList,
			GameMatch
		}

		public LobbyScene()
		{
		}

		public override SceneType GetSceneType()
		{
			return SceneType.Lobby;
		}

		public override void Awake()
		{
			base.Awake();
			MessageBox.PreLoad();
			MessageTips.PreLoad();
			MonoSingleton<UIManager>.Instance.PreLoadWindow<LevelListWindow>();
			MonoSingleton<UIManager>.Instance.PreLoadWindow<LevelDetailWindow>();
			MonoSingleton<UIManager>.Instance.onWindowShow += _OnWindowShow;
			MonoSingleton<UIManager>.Instance.onWindowHide += _OnWindowHide;
			MonoSingleton<UIManager>.Instance.onWindowDestroy += _OnWindowDestroy;
		}

		protected override void OnSceneStart(SceneContextData data)
		{
			base.OnSceneStart(data);
			// The LevelList case returns early, skipping the lobby window and lobby music. The
			// level list music then comes from _OnWindowShow when LevelListWindow appears.
			if (data != null && data.data != null && (ShowType)data.data == ShowType.LevelList)
			{
				MonoSingleton<UIManager>.Instance.ShowWindow<LevelListProp>(null);
				MonoSingleton<UIManager>.Instance.ShowWindow<LevelListWindow>(null);
				return;
			}
			MonoSingleton<UIManager>.Instance.ShowWindow<LobbyWindow>(null);
			UnitySingleton<SoundManager>.Instance.CrossFadeBGM(SoundDefine.BGM_Lobby, 0.25f, 0.25f, 1f);
			// GameMatch opens the match window on top of the lobby window, passing the PvP guide
			// mode as "mode".
			if (data != null && data.data != null && (ShowType)data.data == ShowType.GameMatch)
			{
				UIWindowContextData contextData = new UIWindowContextData();
				contextData["mode"] = GlobalData.PvPGuideMode;
				MonoSingleton<UIManager>.Instance.ShowWindow<GameMatchWindow>(contextData);
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			if (MonoSingleton<UIManager>.InstanceNotAutoCreate != null)
			{
				MonoSingleton<UIManager>.InstanceNotAutoCreate.onWindowShow -= _OnWindowShow;
				MonoSingleton<UIManager>.InstanceNotAutoCreate.onWindowHide -= _OnWindowHide;
				MonoSingleton<UIManager>.InstanceNotAutoCreate.onWindowDestroy -= _OnWindowDestroy;
			}
		}

		/// <summary>
		/// Overridden with an empty body, so the Android back key does nothing in the lobby.
		/// </summary>
		protected override void OnAndroidBackDown()
		{
		}

		/// <summary>
		/// Compares the exact type, so a subclass of LevelListWindow would not switch the music.
		/// </summary>
		private void _OnWindowShow(BaseWindow window)
		{
			if (window.GetType() == typeof(LevelListWindow))
			{
				UnitySingleton<SoundManager>.Instance.CrossFadeBGM(SoundDefine.BGM_LevelList, 0.25f, 0.25f, 1f);
			}
		}

		private void _OnWindowHide(BaseWindow window)
		{
			// Hiding and destroying the level list both fade back to the lobby track.
			if (window.GetType() == typeof(LevelListWindow))
			{
				UnitySingleton<SoundManager>.Instance.CrossFadeBGM(SoundDefine.BGM_Lobby, 0.25f, 0.25f, 1f);
			}
		}

		private void _OnWindowDestroy(BaseWindow window)
		{
			if (window.GetType() == typeof(LevelListWindow))
			{
				UnitySingleton<SoundManager>.Instance.CrossFadeBGM(SoundDefine.BGM_Lobby, 0.25f, 0.25f, 1f);
			}
		}
	}
}
