/*
 * Switches between the game's scenes, chosen by enum or by name. A switch either loads the target
 * directly or goes through a _Loading scene that shows a loading page. Each switch first raises
 * onBeforeLoadScene, clears ResourceManager's cache and stores the caller's SceneContextData in
 * sceneContextData. An optional onComplete is hooked to Unity's sceneLoaded event and fires once,
 * when the scene with the target name loads. A table maps each SceneType to its scene name and an
 * optional loader that drives the load from the _Loading scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using Loader = Game.Scene.Loader;
using Game.UI;
using Game.Scene;
using Game.MsgEvent;

namespace Game
{
    public static class SceneLoader
    {
        #region SceneLoadInfo Class

        private class SceneLoadInfo
        {
            public string sceneName;
            public Loader.ILoader loader;

            public SceneLoadInfo(string sceneName, Loader.ILoader loader)
            {
                this.sceneName = sceneName;
                this.loader = loader;
            }
        }

        #endregion

        #region PublicEvent

        //正在加载目标场景中
        public delegate void LoadSceneDelegate(SceneType willLoadScene);

        public static event LoadSceneDelegate onBeforeLoadScene;

        #endregion

        #region PrivateField

        /// <summary>
        /// True only while a custom loader's LoadAsync is running; LoadSceneAsync sets and clears
        /// it.
        /// </summary>
        private static bool m_IsLoaderLoading = false; //正在加载中

        //各个场景的名称集合
        private static Dictionary<SceneType, SceneLoadInfo> m_SceneNamesDic = new Dictionary<SceneType, SceneLoadInfo>() {
            { SceneType._Loading, new SceneLoadInfo("_Loading", null) },
            { SceneType.Enter, new SceneLoadInfo("Enter", null) },

            { SceneType.Lobby, new SceneLoadInfo("Lobby", null) },
            { SceneType.Game, new SceneLoadInfo("GamePlay", null) },
        };

        //是否正在加载标记
        public static bool IsLoaderLoading
        {
            get { return m_IsLoaderLoading; }
        }

        #endregion

        #region PublicProperty

        //场景上下文数据
        public static SceneContextData sceneContextData { get; set; }

        #endregion

        #region PublicAPI

        /// <summary>
        /// 获取某个场景的名字
        /// </summary>
        public static string GetSceneName(SceneType sceneType)
        {
            SceneLoadInfo info = null;
            // Returns null for a SceneType that is missing from the table.
            if (m_SceneNamesDic.TryGetValue(sceneType, out info) && info != null)
            {
                return info.sceneName;
            }

            return null;
        }

        /// <summary>
        /// SceneLoader对外提供的带类型参数的场景加载方法
        /// </summary>
        public static void LoadScene(SceneType sceneType, bool useLoadingPage = false, object loadingParam = null, Action onComplete = null)
        {
            LoadSceneWithData(sceneType, null, useLoadingPage, loadingParam, onComplete);
        }
        public static void LoadSceneWithData(SceneType sceneType, SceneContextData data, bool useLoadingPage = false, object loadingParam = null, Action onComplete = null)
        {
            if (onBeforeLoadScene != null)
            {
                onBeforeLoadScene(sceneType);
            }

            // The cache is cleared before the load starts, so assets loaded earlier must be
            // fetched again afterwards.
            DoClearWork();

            // Overwritten on every load; LoadScene(SceneType, ...) passes null, so a plain load
            // clears any previous context.
            sceneContextData = data;

            //通过Loading页面加载
            if (useLoadingPage)
            {
                LoadSceneAsync(m_SceneNamesDic[sceneType], loadingParam, onComplete);
            }
            //直接加载
            else
            {
                // SceneManager.LoadScene takes effect at the end of the frame, so subscribing
                // onComplete right after still catches the sceneLoaded event.
                SceneManager.LoadScene(GetSceneName(sceneType));
                CallOnSceneLoaded(GetSceneName(sceneType), onComplete);
            }
        }

        /// <summary>
        /// SceneLoader对外提供的带名称参数的场景加载方法
        /// </summary>
        public static void LoadScene(string sceneName, bool useLoadingPage = false, object loadingParam = null, Action onComplete = null)
        {
            bool found = false;
            foreach (var kv in m_SceneNamesDic)
            {
                // Linear search by scene name, e.g. "GamePlay" resolves to SceneType.Game; the
                // first match is loaded.
                if (kv.Value.sceneName.Equals(sceneName))
                {
                    LoadScene(kv.Key, useLoadingPage, loadingParam, onComplete);
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                Debug.LogError(string.Format("load scene failed, the name of scene don't exist! sceneName = {0}", sceneName));
            }
        }

        #endregion

        #region PrivateAPI

        /// <summary>
        /// 通过Loading场景来加载目标场景
        /// </summary>
        private static void LoadSceneAsync(SceneLoadInfo loadInfo, object loadingParam, Action onComplete)
        {
            //打开Loading界面
            LoadingPage.Open();

            // With no custom loader, tell the _Loading scene which scene comes next and wait for
            // that scene's name, so the intermediate _Loading load does not trigger onComplete.
            if (loadInfo.loader == null)
            {
                LoadingScene.SetNextScene(loadInfo.sceneName);
                CallOnSceneLoaded(loadInfo.sceneName, onComplete);
            }

            //先加载到背景Loading
            SceneManager.LoadScene(GetSceneName(SceneType._Loading));

            //如果有参数，通过参数来控制加载流程的话
            if (loadInfo.loader != null)
            {
                // Set before the loader starts and cleared in its completion callback.
                m_IsLoaderLoading = true;

                loadInfo.loader.LoadAsync(loadingParam, () =>
                {
                    m_IsLoaderLoading = false;

                    //加载完成后将玩家带入到场景
                    //Loading场景中会监听这个消息，场景切换完成后做一些后续处理...
                    MessageEvent.SendMsg("OnSceneLoaderCompleted");

                    if (onComplete != null)
                    {
                        onComplete();
                    }
                });
            }
        }

        /// <summary>
        /// 目标场景加载完成时回调
        /// </summary>
        private static void CallOnSceneLoaded(string sceneName, Action onComplete)
        {
            // Without a callback, nothing is subscribed.
            if (onComplete == null)
            {
                return;
            }

            UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, LoadSceneMode> onLoaded = null;
            onLoaded = (scene, mode) =>
            {
                if (scene.name == sceneName)
                {
                    // Unsubscribes itself on the first matching load, so onComplete runs once.
                    // Loads of other scenes are ignored and leave the handler subscribed.
                    SceneManager.sceneLoaded -= onLoaded;
                    onComplete();
                }
            };
            SceneManager.sceneLoaded += onLoaded;
        }

        /// <summary>
        /// 加载前清理
        /// </summary>
        private static void DoClearWork()
        {
            UnitySingleton<ResourceManager>.Instance.Clear();
        }

        #endregion
    }
}
