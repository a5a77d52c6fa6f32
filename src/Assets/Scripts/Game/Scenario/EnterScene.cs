/*
 * Runs the entry scene. On start it initializes the core managers in a fixed order, shows the
 * entry window, starts the game, and then polls every frame until the game manager and data
 * manager both report ready. It then waits briefly, initializes ads and statistics, applies the
 * saved sound settings, sets the next level id and loads the lobby.
 */
using Game.UI;
using UnityEngine;
using System.Collections;

namespace Game.Scene
{
    public class EnterScene : BaseScene
    {
        #region Methods for BaseScene
        public override SceneType GetSceneType()
        {
            return SceneType.Enter;
        }
        #endregion
        #region Events for BaseMono
        public override void Awake()
        {
            base.Awake();
        }

        protected override void OnSceneStart(SceneContextData data)
        {
            base.OnSceneStart(data);
            UnitySingleton<CueLog>.Instance.Init();
            UnitySingleton<GameSystem>.Instance.Init();
            Singleton<GuideManager>.Instance.Init();
            UnitySingleton<SoundManager>.Instance.Init();
            MonoSingleton<UIManager>.Instance.ShowWindow<EnterWindow>();

            //Platform
            GlobalPlayerListener.Init();

            UnitySingleton<GameMgr>.Instance.StartGame();
            Singleton<DataInfoManager>.Instance.Init();

            StartCoroutine(CheckInitState());
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
        #endregion

        IEnumerator CheckInitState()
        {
            // Polls once per frame with no timeout, so the scene stays here until both flags turn
            // true.
            while (!UnitySingleton<GameMgr>.Instance.CanEnterGame || !Singleton<DataInfoManager>.Instance.IsDone)
            {
                yield return null;
            }

            EnterGame();
        }

        void EnterGame()
        {
            StartCoroutine(_EnterGame());
        }
        IEnumerator _EnterGame()
        {
            yield return new WaitForSeconds(1f);
            UnitySingleton<AdvertisementListener>.Instance.Init();
            StatisticsListener.Init();

            //read setting
            if (!GlobalData.IsBGMEnable)
            {
                // Saved settings are applied only after SoundManager was initialized in
                // OnSceneStart.
                UnitySingleton<SoundManager>.Instance.DisableBGM();
            }
            if (!GlobalData.IsSoundEnable)
            {
                UnitySingleton<SoundManager>.Instance.DisableSound();
            }
            yield return new WaitForSeconds(0.5f);

            // One past the highest passed level, with a floor: 10005 gives 10006, and any value
            // below 10001 gives 10002.
            GlobalData.last_played_levelId = Mathf.Max(10001, UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerPassLvMax) + 1;
            
            SceneLoader.LoadScene(SceneType.Lobby);
        }
    }
}
