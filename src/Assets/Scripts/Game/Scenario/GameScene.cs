/*
 * Runs the gameplay scene from start to finish. On wake it creates the game listener for the
 * current play mode and preloads three windows. On scene start it shows the single-player or
 * multiplayer play window, crossfades to the game music and starts the game. While the game runs,
 * app pauses and the Android back button become leave-game requests or window back actions,
 * depending on the listener's game state. On teardown it clears the guide record and stops the
 * music.
 */
using Game.UI;
using UnityEngine;

namespace Game.Scene {
	public class GameScene : BaseScene
    {
        #region Data
        GameListener m_GameListener;
        public GameListener gameListener {get {return m_GameListener;}}
        #endregion

        #region Methods for BaseScene
        public override SceneType GetSceneType()
        {
            return SceneType.Game;
        }
        #endregion
        #region Events for BaseMono
        public override void Awake()
        {
            base.Awake();
            // The listener must exist before OnSceneStart, which calls StartGame on it.
            m_GameListener = GameListener.Create(gameObject, GlobalData.playMode);
            MonoSingleton<UIManager>.Instance.PreLoadWindow<NumEffWindow>();
            MonoSingleton<UIManager>.Instance.PreLoadWindow<GoBackToLastRoundWindow>();
            MonoSingleton<UIManager>.Instance.PreLoadWindow<Quit_or_Reset_RemindWindow>();
        }

        protected override void OnSceneStart(SceneContextData data)
        {
            base.OnSceneStart(data);

            if (GlobalData.playMode == GameMode.PlayAlone)
            {
                // Only single-player mode records the current level id as the last level played.
                GlobalData.last_played_levelId = UnitySingleton<DataMgr>.Instance.GameLevelInfo.id;
                MonoSingleton<UIManager>.Instance.ShowWindow<GamePlaySingleWindow>();
            }
            else
            {
                MonoSingleton<UIManager>.Instance.ShowWindow<GamePlayMultiWindow>();
            }

            UnitySingleton<SoundManager>.Instance.CrossFadeBGM(SoundDefine.BGM_Game, 0.25f, 0.25f);
            
            m_GameListener.StartGame();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            //clear record when game scene exit
            GuideHelper.ClearRecord();

            if (UnitySingleton<SoundManager>.InstanceNotAutoCreate != null)
            {
                // Uses the non-creating accessor with a null check, so nothing is stopped when no
                // sound manager instance is returned.
                UnitySingleton<SoundManager>.InstanceNotAutoCreate.StopBGM(true);  //由于cleanup可以在这之后执行，那里也有一个gameWin音乐，会继续，所以这里干脆“立即销毁紧接着的信音乐”
            }
        }
        #endregion

        public override void OnApplicationPause(bool pauseStatus)
        {
            base.OnApplicationPause(pauseStatus);
            // Only a pause (pauseStatus true) leads to the leave request, and not while an ad
            // video or interstitial is flagged as showing.
            if (GlobalData.showRemindDialogWhenGameGoBackground && pauseStatus)
            {
                if (!GlobalData.isIn_AdvertisementVideo &&
                    !GlobalData.isIn_InterstitialAD)
                {
                    m_GameListener.AskLeaveGame(false, true);
                }
            }
        }

        protected override void OnAndroidBackDown()
        {
            // States not listed here leave the back press unhandled.
            switch (m_GameListener.CurrentGameState)
            {
                case GameListener.GameState.Playing:
                    m_GameListener.AskLeaveGame(true, true);
                    break;
                case GameListener.GameState.Win:
                    // Back goes to the win window only when it is shown and unlocked; otherwise
                    // the press is ignored.
                    var gameWinWindow = MonoSingleton<UIManager>.Instance.GetWindow<GameWinWindow>(false, false);
                    if (gameWinWindow != null && gameWinWindow.IsShown && !gameWinWindow.IsLock)
                    {
                        gameWinWindow.OnClickAndroidBack();
                    }
                    break;
                case GameListener.GameState.Lose:
                    var gameLoseReliveWindow = MonoSingleton<UIManager>.Instance.GetWindow<GameLoseReliveWindow>(false, false);
                    var gameLoseWindow = MonoSingleton<UIManager>.Instance.GetWindow<GameLoseWindow>(false, false);
                    var gameLoseTryAgainWindow = MonoSingleton<UIManager>.Instance.GetWindow<GameLoseTryAgainWindow>(false, false);
                    // Windows are checked in the order relive, lose, try again. A shown but locked
                    // relive or lose window swallows the press, and the later windows are not
                    // checked.
                    if (gameLoseReliveWindow != null && gameLoseReliveWindow.IsShown)
                    {
                        if(!gameLoseReliveWindow.IsLock)
                        {
                            gameLoseReliveWindow.OnClickAndroidBack();
                        }
                    }
                    else if (gameLoseWindow != null && gameLoseWindow.IsShown)
                    {
                        if(!gameLoseWindow.IsLock)
                        {
                            gameLoseWindow.OnClickAndroidBack();
                        }
                    }
                    else if (gameLoseTryAgainWindow != null && gameLoseTryAgainWindow.IsShown && !gameLoseTryAgainWindow.IsLock)
                    {
                        gameLoseTryAgainWindow.OnClickAndroidBack();
                    }
                    break;
            }
        }
	}
}
