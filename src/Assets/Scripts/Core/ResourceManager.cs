/*
 * Loads Unity assets from the Resources folder, either synchronously or through coroutines, and
 * caches each loaded object by its path. An async request first checks the cache. If the same path
 * is already loading, it joins that AssetLoadInfo by adding its callbacks. Otherwise it starts a
 * new load, whose first callback fills the cache and removes the in-flight entry. MultiAssetLoader
 * builds batch loading on LoadAsync, tracking each path's progress and completion and firing one
 * callback when all are done. Clear aborts in-flight loads and empties the cache; SceneLoader
 * calls it before every scene change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using System;
using Object = UnityEngine.Object;

namespace Game
{
    /// <summary>
    /// Kept alive across scenes by OnInit, so the cache lasts until Clear is called.
    /// </summary>
    public class ResourceManager : UnitySingleton<ResourceManager>
    {
        #region SAssetLoadInfo Class

        /// <summary>
        /// 资源加载信息块
        /// </summary>
        private class AssetLoadInfo
        {
            private string m_Path = null;  //资源路径
            private Type m_Type = null;  //资源类型

            private Object m_Asset = null; //加载到的资源
            private float m_LoadProgress = 0; //资源加载进度
            private bool m_IsAbort = false; //终止协同

            /// <summary>
            /// Delegate chain: each requester of the same path adds its callback here, so one load
            /// serves them all, in the order the callbacks were added.
            /// </summary>
            private Action<Object> m_OnFinish = null; //加载结束事件委托（可能存在多个回调）

            private Action<float> m_OnProgress = null; //加载进度事件委托（可能存在多个回调）

            public AssetLoadInfo(string path, Type type)
            {
                m_Path = path;
                m_Type = type;
            }

            /// <summary>
            /// 析构函数
            /// </summary>
            ~AssetLoadInfo()
            {
                m_OnFinish = null;
                m_OnProgress = null;
                m_Asset = null;
            }

            public void AddCallback(Action<Object> onFinish, Action<float> onProgress)
            {
                if (onFinish != null)
                {
                    m_OnFinish += onFinish;
                }
                if (onProgress != null)
                {
                    m_OnProgress += onProgress;
                }
            }

            /// <summary>
            /// Runs as a coroutine. It reports progress each frame and calls m_OnFinish once with
            /// the loaded asset, or never if Abort is called before the load ends.
            /// </summary>
            public IEnumerator LoadAssetAsync()
            {
                //如果资源已经被加载
                if (m_Asset != null)
                {
                    // An asset that is already loaded goes straight to the finish callbacks
                    // without any progress report.
                    if (m_OnFinish != null)
                    {
                        m_OnFinish(m_Asset);
                    }
                    yield break;
                }

                ResourceRequest resRequest = Resources.LoadAsync(m_Path, m_Type);

                m_LoadProgress = 0;
                //重置终止标记
                m_IsAbort = false;

                //1、读取到90%进度
                while (!m_IsAbort && resRequest.progress < 0.9f)
                {
                    m_LoadProgress = resRequest.progress;
                    if (m_OnProgress != null)
                    {
                        m_OnProgress(m_LoadProgress);
                    }
                    yield return null;
                }

                //2、读取剩余进度直到完成
                while (!m_IsAbort && !resRequest.isDone)
                {
                    m_LoadProgress = resRequest.progress;
                    if (m_OnProgress != null)
                    {
                        m_OnProgress(m_LoadProgress);
                    }
                    yield return null;
                }

                //3、补齐进度
                if (!m_IsAbort)
                {
                    // The asset is null if Resources holds nothing of m_Type at m_Path; the finish
                    // callbacks still run, with null.
                    m_Asset = resRequest.asset;
                    // Tops progress up to exactly 1.0 so listeners always see a final full value,
                    // even when the last observed progress was lower, e.g. 0.9 when isDone turned
                    // true between frames.
                    if (m_LoadProgress < 1.0f)
                    {
                        m_LoadProgress = 1.0f;
                        if (m_OnProgress != null)
                        {
                            m_OnProgress(m_LoadProgress);
                        }
                    }
                    if (m_OnFinish != null)
                    {
                        m_OnFinish(m_Asset);
                    }
                }
            }

            public void Abort()
            {
                // Only sets a flag. The coroutine sees it on its next step, leaves its loops and
                // skips the finish callbacks.
                m_IsAbort = true;
            }
        }

        #endregion

        #region MultiAssetLoader Class

        /// <summary>
        /// 这是一个多组资源异步加载的工具类
        /// </summary>
        private class MultiAssetLoader
        {
            /// <summary>
            /// Per-path state: whether its load finished and its last reported progress, from 0 to
            /// 1.
            /// </summary>
            private class AssetLoadingInfo
            {
                public string path;
                public bool isFinished;
                public float progress;
            }

            #region PrivateField

            /// <summary>
            /// Host that runs the completion-watch coroutine.
            /// </summary>
            private MonoBehaviour m_Mono;
            private string[] m_Paths;
            private bool m_IsAllFinish = false;

            //对需要加载资源的状态进行记录
            private Dictionary<string, AssetLoadingInfo> m_FinishedDic = new Dictionary<string, AssetLoadingInfo>();
            private float m_TotalProgress = 0f; //所有资源的加载进度值

            #endregion

            #region PublicMethod

            public MultiAssetLoader(string[] paths, MonoBehaviour mono)
            {
                m_Paths = paths;
                m_Mono = mono;
            }

            /// <summary>
            /// 批量加载资源
            /// </summary>
            public void LoadAssetsAsync(Action<string, Object> onOneFinish, Action onAllFinish, Action<float> onTotalProgress)
            {
                m_IsAllFinish = false;
                m_TotalProgress = 0f;

                // Must run before the loop: on a cache hit, LoadAsync invokes the callbacks
                // synchronously, and RecordFinish and RecordProgress index this dictionary.
                ResetLoadingInfos();

                for (int i = 0; i < m_Paths.Length; i++)
                {
                    string curPath = m_Paths[i];
                    // For a cached asset both callbacks fire right here, progress 1.0 first and
                    // then finish. If every path is cached, m_IsAllFinish is already true before
                    // the watcher starts.
                    UnitySingleton<ResourceManager>.Instance.LoadAsync<Object>(curPath, (Object obj) =>
                    {
                        if (onOneFinish != null)
                        {
                            onOneFinish(curPath, obj);
                        }
                        //记录已经加载完毕的项
                        RecordFinish(curPath);
                    }, (float p) =>
                    {
                        //记录当前加载项的下载进度
                        RecordProgress(curPath, p);

                        //计算总进度
                        if (onTotalProgress != null)
                        {
                            onTotalProgress(m_TotalProgress);
                        }
                    });

                }

                // StartCoroutine runs the watcher up to its first yield at once. So when every
                // path was a cache hit, onAllFinish is called synchronously inside this call.
                m_Mono.StartCoroutine(_CheckLoading(onAllFinish, onTotalProgress));
            }

            #endregion

            #region PrivateMethod

            /// <summary>
            /// Polls once per frame until RecordFinish has seen every path finish. It then tops the
            /// total progress up to 1.0 and calls onAllFinish once.
            /// </summary>
            private IEnumerator _CheckLoading(Action onAllFinish, Action<float> onTotalProgress)
            {
                //检查所有的加载项是否已经载入完毕了
                while (!m_IsAllFinish)
                {
                    yield return null;
                }

                if (m_TotalProgress < 1.0f)
                {
                    m_TotalProgress = 1.0f;
                    if (onTotalProgress != null)
                    {
                        onTotalProgress(m_TotalProgress);
                    }
                }

                //加载完毕
                if (onAllFinish != null)
                {
                    onAllFinish();
                }
            }

            private void ResetLoadingInfos()
            {
                m_FinishedDic.Clear();

                for (int i = 0; i < m_Paths.Length; i++)
                {
                    AssetLoadingInfo info = new AssetLoadingInfo();
                    info.path = m_Paths[i];
                    info.isFinished = false;
                    info.progress = 0f;

                    m_FinishedDic.Add(m_Paths[i], info);
                }
            }

            /// <summary>
            /// Marks the path and rescans all entries. m_IsAllFinish only goes from false to true
            /// here and is reset only by LoadAssetsAsync.
            /// </summary>
            private void RecordFinish(string currentFinishPath)
            {
                m_FinishedDic[currentFinishPath].isFinished = true;

                //检查是否全部的加载项都已经完成了
                bool allFinish = true;
                foreach (var finishInfo in m_FinishedDic.Values)
                {
                    if (!finishInfo.isFinished)
                    {
                        allFinish = false;
                        break;
                    }
                }
                if (allFinish)
                {
                    m_IsAllFinish = true;
                }
            }

            /// <summary>
            /// Each path weighs equally. Example: 4 paths, one at 0.5, one at 1.0 and two at 0 give
            /// 0.5*0.25 + 1.0*0.25 = 0.375. The sum is recomputed from all entries, so repeated
            /// reports for the same path do not add up.
            /// </summary>
            private void RecordProgress(string currentLoadingPath, float progress)
            {
                m_FinishedDic[currentLoadingPath].progress = progress;

                float totalProgress = 0f;
                float onePieceValue = 1.0f / m_FinishedDic.Count;

                foreach (var loadingInfo in m_FinishedDic.Values)
                {
                    totalProgress += loadingInfo.progress * onePieceValue;
                }

                m_TotalProgress = totalProgress;
            }

            #endregion
        }

        #endregion

        #region PrivateField

        //资源缓存的字典
        private Dictionary<string, Object> m_AssetsDic = new Dictionary<string, Object>();

        //正在加载中的资源
        private Dictionary<string, AssetLoadInfo> m_LoadingAssetDic = new Dictionary<string, AssetLoadInfo>();

        #endregion

        #region MonoBehaviour

        protected override void OnInit()
        {
            // Keeps the manager and its cache alive across scene loads, and hides it from the
            // Hierarchy window.
            DontDestroyOnLoad(gameObject);
            gameObject.hideFlags = HideFlags.HideInHierarchy;
        }

        #endregion

        #region PublicMethod

        /// <summary>
        /// 从项目Resources目录同步加载
        /// </summary>
        public T Load<T>(string path) where T : Object
        {
            // A null or empty path returns null without touching the cache.
            if (string.IsNullOrEmpty(path)) { return null; }

            Object asset = null;
            // The cache is keyed by path only, so an entry stored as one type comes back as null
            // through `as T` when requested as another type.
            if (m_AssetsDic.TryGetValue(path, out asset))
            {
                // A destroyed Unity object compares equal to null, so a stale entry is dropped and
                // the asset is loaded again.
                if (asset != null)
                {
                    return asset as T;
                }
                m_AssetsDic.Remove(path);
            }

            T result = Resources.Load<T>(path);

            // Failed loads are not cached, so the next call tries Resources.Load again.
            if (result != null)
            {
                m_AssetsDic.Add(path, result);
            }

            return result;
        }

        /// <summary>
        /// 从项目Resources目录异步加载
        /// </summary>
        public void LoadAsync<T>(string path, Action<T> onFinish) where T : Object
        {
            LoadAsync<T>(path, onFinish, null);
        }

        public void LoadAsync<T>(string path, Action<T> onFinish, Action<float> onProgress) where T : Object
        {
            // An empty path completes at once with null; onProgress is not called.
            if (string.IsNullOrEmpty(path))
            {
                if (onFinish != null)
                {
                    onFinish(null);
                }
                return;
            }

            Object asset = null;
            if (m_AssetsDic.TryGetValue(path, out asset))
            {
                if (asset != null)
                {
                    T result = asset as T;
                    // A cache hit completes synchronously within this call, with progress 1.0
                    // first and then finish.
                    if (onProgress != null)
                    {
                        onProgress(1.0f);
                    }
                    if (onFinish != null)
                    {
                        onFinish(result);
                    }
                    return;
                }
                m_AssetsDic.Remove(path);
            }

            AssetLoadInfo loadInfo = null;
            // If the same path is already loading, attach to that load instead of starting
            // another. Its cache-filling callback was added first, so when this one runs the asset
            // is already cached and the in-flight entry removed.
            if (m_LoadingAssetDic.TryGetValue(path, out loadInfo))
            {
                if (loadInfo != null)
                {
                    loadInfo.AddCallback((Object obj) =>
                    {
                        if (onFinish != null) { onFinish(obj as T); }
                    }, onProgress);
                    return;
                }
            }

            loadInfo = new AssetLoadInfo(path, typeof(T));

            // Registered first so it runs before any joiner's callback. It caches a non-null
            // result, removes the in-flight entry, then hands the result to this caller. A load
            // that ends with null leaves no cache entry for the path.
            loadInfo.AddCallback((Object obj) =>
            {
                T result = obj as T;
                if (result != null) { m_AssetsDic[path] = result; }
                m_LoadingAssetDic.Remove(path);
                if (onFinish != null) { onFinish(result); }
            }, onProgress);

            // Added before the coroutine starts, so requests arriving during the load find it.
            m_LoadingAssetDic.Add(path, loadInfo);

            // Runs on this manager; StartCoroutine runs the load up to its first yield
            // immediately.
            StartCoroutine(loadInfo.LoadAssetAsync());
        }

        /// <summary>
        /// 多组资源批量异步加载 onAllFinish: 该组资源全部加载完毕时的回调
        /// </summary>
        public void LoadMultiAsync(Dictionary<string, Action<Object>> loadInfo, Action onAllFinish)
        {
            LoadMultiAsync(loadInfo, onAllFinish, null);
        }

        /// <summary>
        /// 多组资源批量异步加载 onAllFinish: 该组资源全部加载完毕时的回调 onTotalProgress: 批量资源总加载进度
        /// </summary>
        public void LoadMultiAsync(Dictionary<string, Action<Object>> loadInfo, Action onAllFinish, Action<float> onTotalProgress)
        {
            // A null or empty request completes at once through onAllFinish; onTotalProgress is
            // not called.
            if (loadInfo == null || loadInfo.Count == 0)
            {
                if (onAllFinish != null)
                {
                    onAllFinish();
                }
                return;
            }

            // The dictionary's keys become the path list, so MultiAssetLoader receives unique
            // paths.
            string[] paths = new string[loadInfo.Keys.Count];
            loadInfo.Keys.CopyTo(paths, 0);

            MultiAssetLoader loader = new MultiAssetLoader(paths, this);
            // Routes each finished asset to the callback registered for its path in loadInfo; a
            // null callback is skipped.
            loader.LoadAssetsAsync((string objPath, Object obj) =>
            {
                Action<Object> finishAction = null;
                if (loadInfo.TryGetValue(objPath, out finishAction))
                {
                    if (finishAction != null)
                    {
                        finishAction(obj);
                    }
                }
            }, onAllFinish, onTotalProgress);
        }

        /// <summary>
        /// 获取图集资源
        /// </summary>
        public UIAtlas GetUIAtlas(string atlasName)
        {
            if (!string.IsNullOrEmpty(atlasName))
            {
                // Atlases are loaded from UI/Atlas/ in Resources through Load's cache, e.g. "Main"
                // loads "UI/Atlas/Main".
                string atlasPath = "UI/Atlas/" + atlasName;
                return Load<UIAtlas>(atlasPath);
            }

            return null;
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            //清理正在加载
            if (m_LoadingAssetDic.Count > 0)
            {
                // Aborted loads never call their finish callbacks, so requesters waiting on them
                // receive no result.
                foreach (var item in m_LoadingAssetDic)
                {
                    item.Value.Abort();
                }
            }
            m_LoadingAssetDic.Clear();

            //清理资源
            m_AssetsDic.Clear();
        }
        #endregion
    }
}
