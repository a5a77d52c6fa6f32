/*
 * Manages UI windows keyed by a hash of their class type, keeping one dictionary of every created
 * window and one of the windows currently shown. Showing a window first runs PrepareToShowWindow.
 * On first use this creates the window: it instantiates the prefab named by an attribute, runs
 * Init, parents it under a type-specific root, registers it and runs InitEnd. It then raises the
 * window's panel depth above its root's contents and adds a background mask. After that the window
 * is activated and goes through BeforeShow, _Internal_OnShow, an optional enter animation and
 * AfterShow before it is recorded as shown. Hiding runs the matching steps the other way round.
 * Show, hide and destroy calls mark a cached top window dirty; Update passes key input each frame
 * to the shown window with the greatest MinPanelDepth.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI.Core
{
    /// <summary>
    /// UI管理器基类
    /// </summary>
    public abstract class BaseUIManager<T> : MonoSingleton<T> where T : BaseUIManager<T>, new()
    {
        /// <summary>
        /// 已创建的所有UI
        /// 采用int作为Key：type.hashcode
        /// </summary>
        protected Dictionary<int, BaseWindow> m_AllWindowsDic = new Dictionary<int, BaseWindow>();

        /// <summary>
        /// 当前已经显示的UI
        /// 采用int作为Key：type.hashcode
        /// </summary>
        protected Dictionary<int, BaseWindow> m_ShownWindowsDic = new Dictionary<int, BaseWindow>();

        /// <summary>
        /// 从资源路径获取界面预制体
        /// </summary>
        protected virtual GameObject LoadPrefab(string prefabPath)
        {
            // Overridable so a subclass can change where prefabs come from; CreateWindow and
            // AddColliderBgForWindow both load through here.
            return UnitySingleton<ResourceManager>.Instance.Load<GameObject>(prefabPath);
        }

        // UI界面显示 事件
        public event Action<BaseWindow> onWindowShow;

        // UI界面隐藏 事件
        public event Action<BaseWindow> onWindowHide;

        // UI界面销毁 事件
        public event Action<BaseWindow> onWindowDestroy;
        
        /// <summary>
        /// Mask atlas shared by every window's background mask. AddColliderBgForWindow loads it
        /// lazily on the first masked window and retries while it stays null; OnDestroy drops it.
        /// </summary>
        protected UIAtlas m_MaskAtlas = null;

        #region UI生命周期

        public override void Update()
        {
            base.Update();

            // The focus window is the cached top window, so the scan over shown windows only
            // reruns after a show, hide or destroy has marked the cache dirty.
            var wnd = Base_GetCurrentFocusWindow();
            if (wnd != null)
            {
                wnd.InputKeyUpdate();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Only the bookkeeping is cleared here: windows are neither hidden nor destroyed, and
            // no events are raised.
            m_ShownWindowsDic.Clear();
            m_AllWindowsDic.Clear();

            m_MaskAtlas = null;
        }
        #endregion

        #region 基础接口
        /// <summary>
        /// 窗口Id生成器
        /// </summary>
        int GenerateWindowId(Type type)
        {
            // Ids are the type's hash code, so there is one window per class and the same Type
            // always maps to the same key.
            return type.GetHashCode();
        }

        /// <summary>
        /// 添加窗口
        /// </summary>
        protected void AddWindow(BaseWindow window)
        {
            if (window != null)
            {
                // Dictionary.Add throws if a window of this type is already registered;
                // CreateWindow only runs when Base_GetWindow found none.
                m_AllWindowsDic.Add(GenerateWindowId(window.GetType()), window);
            }
        }

        /// <summary>
        /// 添加已显示的窗口
        /// </summary>
        protected void AddShownWindow(BaseWindow shownWindow)
        {
            if (shownWindow != null)
            {
                // This also throws on a duplicate id; Base_ShowWindow only reaches it after
                // PrepareToShowWindow has ruled out an already shown type.
                m_ShownWindowsDic.Add(GenerateWindowId(shownWindow.GetType()), shownWindow);
            }
        }

        /// <summary>
        /// 获取窗口
        /// </summary>
        protected BaseWindow Base_GetWindow(Type type)
        {
            BaseWindow win = null;
            // Returns null for a type that was never created or has been destroyed.
            if (m_AllWindowsDic.TryGetValue(GenerateWindowId(type), out win))
            {
                return win;
            }
            return null;
        }

        /// <summary>
        /// 获取所有显示的窗口
        /// </summary>
        protected BaseWindow[] Base_GetAllShownWindows()
        {
            // Returns null rather than an empty array when nothing is shown, so callers must
            // check.
            if (m_ShownWindowsDic.Count > 0)
            {
                BaseWindow[] result = new BaseWindow[m_ShownWindowsDic.Count];
                m_ShownWindowsDic.Values.CopyTo(result, 0);
                return result;
            }
            return null;
        }


        /// <summary>
        /// 预加载窗口
        /// </summary>
        protected BaseWindow Base_PreLoadWindow(Type type)
        {
            BaseWindow win = null;
            // When the window is already shown or locked, PrepareToShowWindow returns false but
            // still hands back the window, so it is returned unchanged.
            if (PrepareToShowWindow(type, out win))
            {
                if (win != null)
                {
                    //这里隐藏要展示的窗口，以便外部可以调用方便的调用隐藏情况下的Init方法
                    NGUITools.SetActive(win.gameObject, false, false);
                }
            }
            return win;
        }
          
        /// <summary>
        /// 通用显示UI
        /// </summary>
        protected BaseWindow Base_ShowWindow(Type type, bool animate, Action onComplete, UIWindowContextData showData)
        {
            BaseWindow win = null;

            // A false result (already shown, locked, or creation failed) skips every show step,
            // including onComplete and the onWindowShow event; the existing window, or null, is
            // returned.
            if (PrepareToShowWindow(type, out win))
            {
                if (win != null)
                {
                    //显示前准备工作
                    win.BeforeShow(showData);

                    //0.必须先激活界面
                    NGUITools.SetActive(win.gameObject, true, false);

                    //1.内部处理
                    win._Internal_OnShow(showData);

                    //2.动画时长（执行动画）
                    bool onCompleteCalled = false;
                    // With animation, AfterShow and onComplete wait for the enter animation's
                    // callback, while registering the window as shown and raising onWindowShow
                    // below happen at once; the flag records that the animation has taken over
                    // those two calls.
                    if (animate && win is IWindowAnimation)
                    {
                        IWindowAnimation ani = win as IWindowAnimation;
                        if (ani != null)
                        {
                            ani.EnterAnimation(() => {
                                win.AfterShow(showData);
                                if (onComplete != null)
                                {
                                    onComplete();
                                }
                            });

                            onCompleteCalled = true;
                        }
                    }

                    //动画没有执行的情况下执行
                    if (!onCompleteCalled)
                    {
                        win.AfterShow(showData);
                    }

                    //添加到已显示列表中
                    AddShownWindow(win);
                    // Invalidates the cached top window so the next Update rescans with this
                    // window included.
                    MarkTopWindowDirty();

                    //动画没有执行的情况下执行
                    if (!onCompleteCalled)
                    {
                        if (onComplete != null)
                        {
                            onComplete();
                        }
                    }

                    //触发事件
                    if (onWindowShow != null)
                    {
                        onWindowShow(win);
                    }
                }
            }
            return win;
        }

        /// <summary>
        /// 通用隐藏界面
        /// </summary>
        protected void Base_HideWindow(Type type, bool animate, Action onComplete)
        {
            BaseWindow win = null;
            // Nothing happens unless the window is currently shown and not locked; onComplete is
            // not called in that case.
            if (PrepareToHideWindow(type, out win))
            {
                if (win != null)
                {
                    //隐藏前的准备工作
                    win.BeforeHide();

                    //2.动画时长（执行动画）
                    bool onCompleteCalled = false;
                    // With animation, _Internal_OnHide, deactivation, AfterHide and onComplete all
                    // run in the exit callback, but the window leaves the shown set and
                    // onWindowHide fires immediately. During the exit animation the window is
                    // therefore already treated as hidden and can no longer be the focus window.
                    if (animate && win is IWindowAnimation)
                    {
                        IWindowAnimation ani = win as IWindowAnimation;
                        if (ani != null)
                        {
                            ani.ExitAnimation(() => {
                                //1.内部处理
                                win._Internal_OnHide();
                                
                                //0.隐藏界面
                                NGUITools.SetActive(win.gameObject, false, false);
                                win.AfterHide();

                                if (onComplete != null)
                                {
                                    onComplete();
                                }
                            });

                            //执行了动画
                            onCompleteCalled = true;
                        }
                    }

                    if (!onCompleteCalled)
                    {
                        //1.内部处理
                        win._Internal_OnHide();

                        //0.隐藏界面
                        NGUITools.SetActive(win.gameObject, false, false);
                        win.AfterHide();
                    }

                    //从已显示列表中移除
                    m_ShownWindowsDic.Remove(GenerateWindowId(type));
                    MarkTopWindowDirty();

                    //动画没有执行的情况下执行
                    if (!onCompleteCalled)
                    {
                        if (onComplete != null)
                        {
                            onComplete();
                        }
                    }

                    //触发事件
                    if (onWindowHide != null)
                    {
                        onWindowHide(win);
                    }
                }
            }
        }

        /// <summary>
        /// 隐藏所有窗口
        /// </summary>
        protected void Base_HideAllWindow(bool includeFixed)
        {
            // Hides at once with no animation and no IsLock check, unlike Base_HideWindow; Fixed
            // windows are kept unless includeFixed is true.
            if (m_ShownWindowsDic.Count > 0)
            {
                // Keys are collected and removed after the loop because removing from a Dictionary
                // while enumerating it throws.
                var removeKeys = new List<int>();
                foreach (var kvp in m_ShownWindowsDic)
                {
                    var window = kvp.Value;
                    var key = kvp.Key;
                    if (window != null)
                    {
                        if (includeFixed || window.WindowProperty.windowType != UIWindowType.Fixed)
                        {
                            window.BeforeHide();
                            window._Internal_OnHide();
                            NGUITools.SetActive(window.gameObject, false, false);
                            window.AfterHide();
                            if (onWindowHide != null)
                            {
                                onWindowHide(window);
                            }

                            //记录要从已显示列表中移除的窗口
                            removeKeys.Add(key);
                        }
                    }
                    else 
                    {
                        // Null entries are purged from the shown set as well.
                        removeKeys.Add(key);
                    }
                }

                for (int i = 0; i < removeKeys.Count; i++)
                {
                    m_ShownWindowsDic.Remove(removeKeys[i]);
                }
                removeKeys.Clear();

                MarkTopWindowDirty();
            }
        }
        
        /// <summary>
        /// 删除窗口
        /// </summary>
        protected void Base_DestroyWindow(Type type)
        {
            // Logs and returns when the window was never created.
            BaseWindow win = Base_GetWindow(type);
            if (win == null)
            {
                Debug.Log(string.Format("the window is not exist, can't destroy it! window = {0}",
                                        type.Name));
                return;
            }

            int windowId = GenerateWindowId(type);
            if (_IsWindowShown(windowId))
            {
                m_ShownWindowsDic.Remove(windowId);
            }
            // Bookkeeping is removed before onWindowDestroy runs, so handlers already see the
            // window gone from both dictionaries.
            m_AllWindowsDic.Remove(windowId);
            MarkTopWindowDirty();

            if (onWindowDestroy != null)
            {
                onWindowDestroy(win);
            }

            //删除界面（在销毁游戏物体前，脚本要自己处理一些事件）
            win.transform.parent = null;
            // Unity's Destroy takes effect at the end of the frame, so the window is unparented
            // first; for the rest of this frame it no longer sits under its root for anything that
            // walks that root.
            UnityEngine.Object.Destroy(win.gameObject);
        }

        /// <summary>
        /// 删除所有窗口
        /// </summary>
        protected void Base_DestroyAllWindow()
        {
            // Windows whose WindowProperty.dontDestroy is set stay registered and, if shown, stay
            // in the shown set; null entries are dropped from both dictionaries.
            if (m_AllWindowsDic.Count > 0)
            {
                var removeKeys = new List<int>();
                var windowsList = new List<BaseWindow>();
                foreach (var kvp in m_AllWindowsDic)
                {
                    var window = kvp.Value;
                    if (window != null && !window.WindowProperty.dontDestroy)
                    {
                        removeKeys.Add(kvp.Key);
                        windowsList.Add(window);
                    }
                    else if(window == null)
                    {
                        removeKeys.Add(kvp.Key);
                    }
                }

                for (int i = 0; i < removeKeys.Count; i++)
                {
                    m_AllWindowsDic.Remove(removeKeys[i]);
                    if (m_ShownWindowsDic.ContainsKey(removeKeys[i]))
                    {
                        m_ShownWindowsDic.Remove(removeKeys[i]);
                    }
                }
                MarkTopWindowDirty();

                // Events and destruction run only after both dictionaries are updated, so handlers
                // see the final state.
                for (int i = 0; i < windowsList.Count; i++)
                {
                    if (onWindowDestroy != null)
                    {
                        onWindowDestroy(windowsList[i]);
                    }

                    //删除界面（在销毁游戏物体前，脚本要自己处理一些事件）
                    windowsList[i].transform.parent = null;
                    UnityEngine.Object.Destroy(windowsList[i].gameObject);
                }
            }
        }

        /// <summary>
        /// 重置窗口状态
        /// </summary>
        protected void Base_ResetWindow(Type type)
        {
            BaseWindow win = Base_GetWindow(type);
            if (win == null)
            {
                Debug.Log(string.Format("the window is not exist, can't reset it! window = {0}",
                                        type.Name));
                return;
            }

            // Only delegates to the window's own ResetWindow; shown state and both dictionaries
            // are untouched.
            win.ResetWindow();
        }
        #endregion


        /// <summary>
        /// 准备显示窗口
        /// </summary>
        bool PrepareToShowWindow(Type type, out BaseWindow win)
        {
            // Outcomes: an already shown window gives false with that window; a window not yet
            // created is created, giving false with null if that fails; a created window with
            // IsLock gives false with that window; otherwise depth and mask are set up and true is
            // returned. A newly created window is not checked for IsLock.
            win = null;

            if (_IsWindowShown(type))
            {
                win = Base_GetWindow(type);
                return false;
            }

            // Depth adjustment and the mask step run on every successful prepare, so a window
            // shown again is lifted above windows opened since; the mask itself is added only once
            // because of HasColliderBg.
            BaseWindow newWin = Base_GetWindow(type);
            if (newWin == null)
            {
                newWin = CreateWindow(type);
                if (newWin == null)
                {
                    Debug.LogError(string.Format("CreateWindow() failed! window = {0}",
                                                 type.Name));
                    return false;
                }
            }
            else if (newWin.IsLock)
            {
                win = newWin;
                return false;
            }

            //调整窗口的深度
            AdjustWindowDepth(newWin);

            //为某些窗口界面添加背景碰撞器
            AddColliderBgForWindow(newWin);

            win = newWin;

            return true;
        }

        /// <summary>
        /// Returns true only for a shown window that is not locked; every other case gives false,
        /// and Base_HideWindow then does nothing.
        /// </summary>
        bool PrepareToHideWindow(Type type, out BaseWindow win)
        {
            win = null;

            if (!_IsWindowShown(type))
            {
                win = Base_GetWindow(type);
                return false;
            }

            BaseWindow newWin = Base_GetWindow(type);
            if(newWin != null && newWin.IsLock)
            {
                win = newWin;
                return false;
            }

            win = newWin;

            return true;
        }

        /// <summary>
        /// 创建窗口
        /// </summary>
        BaseWindow CreateWindow(Type type)
        {
            // The type must derive from BaseWindow, otherwise the as-cast gives null;
            // Activator.CreateInstance throws if the type has no public parameterless constructor.
            BaseWindow win = Activator.CreateInstance(type) as BaseWindow;
            if (win == null)
            {
                return null;
            }

            //获取界面资源名
            string prefabPath = GetPrefabPath(type);

            //从Resources目录加载窗口预设体
            var prefab = LoadPrefab(prefabPath);
            // If the prefab fails to load, the new window object is dropped and null is returned,
            // which PrepareToShowWindow reports as a creation failure.
            if (prefab != null)
            {
                //为窗口克隆一个view对象
                var viewInstance = GameObject.Instantiate(prefab);
                // Init runs on the bound view before it is parented under its root; registration
                // and InitEnd follow in EndInitWindow.
                win.Bind(viewInstance);

                //开始初始化窗口
                BeginInitWindow(win);

                //结束初始化
                EndInitWindow(win);

                return win;
            }

            Debug.LogError(string.Format("Loaded window prefab is null! window = {0}, prefabPath = {1}",
                                         type.Name, prefabPath));

            return null;
        }

        /// <summary>
        /// 开始初始化窗口view对象
        /// </summary>
        protected void BeginInitWindow(BaseWindow window)
        {
            if (window != null)
            {
                window.Init();
            }
        }

        /// <summary>
        /// 结束初始化窗口view对象
        /// </summary>
        protected void EndInitWindow(BaseWindow window)
        {
            if (window != null)
            {
                // The root depends on the window type, which the subclass maps in
                // GetTargetWindowRoot; the window is registered only after it has been placed
                // there, and InitEnd runs last.
                var root = GetTargetWindowRoot(window.WindowProperty.windowType);
                UITools.AddChildToTarget(root, window.transform, true, false);

                //添加窗口（已经销毁的窗口对象，不会有这个结束回调）
                AddWindow(window);

                //窗口初始化完成的处理
                window.InitEnd();
            }
        }

        /// <summary>
        /// 获取窗口预制体的路径（优先从资源的Attribute中读取路径）
        /// </summary>
        private string GetPrefabPath(Type classType)
        {
            // Returns null when attribute paths are disabled or the class lacks UIResPathAttribute
            // (the latter also logs), and that null is then passed on to LoadPrefab.
            if (UIResourceDefine.usePathAttribute)
            {
                if (classType != null)
                {
                    string path = UIAttributeTools.GetResourcePathFromAttribute<UIResPathAttribute>(classType);
                    if (path != null)
                    {
                        return path;
                    }
                    else
                    {
                        Debug.LogError(string.Format("can't get windowPrefabPath from Attribute! windowId = {0}",
                                                 classType.Name));
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 调整窗口的深度
        /// </summary>
        private void AdjustWindowDepth(BaseWindow window)
        {
            if (window != null)
            {
                var windowType = window.WindowProperty.windowType;
                var rootTrans = GetTargetWindowRoot(windowType);
                // Without a root for this window type the depth is left unchanged.
                if (rootTrans != null)
                {
                    //获取窗口的基础深度
                    var baseDepth = GetTargetWindowBaseDepth(windowType);

                    //取得根节点下最大的Depth，+1后作为新界面的深度（不低于基础深度）
                    var maxDepth = Mathf.Clamp(UITools.GetTargetMaxPanelDepth(rootTrans.gameObject, false) + 1, baseDepth, int.MaxValue);
                    // Example: a base depth of 100 and a root whose highest panel depth is 40 give
                    // Clamp(41, 100, int.MaxValue) = 100; a highest depth of 150 gives 151. Panels
                    // are only rewritten when the result differs from the cached MinPanelDepth.
                    if (window.MinPanelDepth != maxDepth)
                    {
                        UITools.SetTargetMinPanelDepth(window.gameObject, maxDepth);
                        window.MinPanelDepth = maxDepth;
                    }
                }
            }
        }

        /// <summary>
        /// 为窗口界面添加背景碰撞器
        /// </summary>
        private void AddColliderBgForWindow(BaseWindow window)
        {
            if (window != null)
            {
                //如果已经添加过了背景(目前情况下是不会出现这种情况的，因为一个窗口实例只会被创建一次)
                if(window.HasColliderBg)
                {
                    return;
				}

                var windowProperty = window.WindowProperty;
                // Mode None means no mask and no AfterAddBgMask call.
                if (windowProperty.bgMaskMode == UIWindowBgMaskMode.None)
                {
                    return;
                }

                //从NGUI图集或者资源文件夹中加载出一个可用来作为黑罩的图片的画布
                if (m_MaskAtlas == null)
                {
                    //优先从NGUI图集中取得一个可用的黑罩背景 UI/Arts/Atlas/mask.prefab
                    var maskAtlasGo = LoadPrefab(UIResourceDefine.bgMaskAtlasPath);
                    // The atlas is cached for all later windows. If loading fails, only Black mode
                    // logs here, and the load is tried again on the next masked window because the
                    // field stays null.
                    if (maskAtlasGo != null)
                    {
                        m_MaskAtlas = maskAtlasGo.GetComponent<UIAtlas>();
                    }
                    else if (windowProperty.bgMaskMode == UIWindowBgMaskMode.Black)
                    {
                        Debug.LogError(string.Format("AddColliderBgForWindow() : maskAtlasGo = null! window = {0}", window.GetType().Name));
                    }
                }

                var bgUIMaskSpriteName = UIResourceDefine.bgMaskSpriteName;
                GameObject bgUIObj = null;
                bool addSucc = false;
                // Normal and Black differ only in the fourth argument to AddBgColliderToTarget;
                // any other mode leaves bgUIObj null and falls into the error log below.
                if (windowProperty.bgMaskMode == UIWindowBgMaskMode.Normal)
                {
                    bgUIObj = UITools.AddBgColliderToTarget(window.gameObject, m_MaskAtlas, bgUIMaskSpriteName, true, out addSucc, windowProperty.bgMaskAlpha);
                }
                else if (windowProperty.bgMaskMode == UIWindowBgMaskMode.Black)
                {
                    bgUIObj = UITools.AddBgColliderToTarget(window.gameObject, m_MaskAtlas, bgUIMaskSpriteName, false, out addSucc, windowProperty.bgMaskAlpha);
                }

                if (bgUIObj == null)
                {
                    Debug.LogError(string.Format("AddColliderBgForWindow() failed! window = {0}", window.GetType().Name));
                }
                else
                {
                    // AfterAddBgMask runs only when AddBgColliderToTarget reports that it actually
                    // added the mask.
                    if (addSucc)
                    {
                        window.AfterAddBgMask(bgUIObj);
                    }
                }
            }
        }
        
        /// <summary>
        /// 界面是否显示
        /// </summary>
        protected bool _IsWindowShown(Type type)
        {
            return _IsWindowShown(GenerateWindowId(type));
        }

        /// <summary>
        /// 界面是否已经显示了
        /// </summary>
        protected bool _IsWindowShown(int id)
        {
            // Shown means present in m_ShownWindowsDic; a preloaded, inactive window is created
            // but not shown.
            return m_ShownWindowsDic.ContainsKey(id);
        }

        /// <summary>
        /// 获取深度最高的界面
        /// </summary>
        BaseWindow m_TopWindowCache = null;

        //只有在每次界面状态发生变更的时候，才检测是否寻找最上层界面
        bool m_CheckTopWindowFlag = true;

        private void MarkTopWindowDirty()
        {
            // Dropping the cache as well as setting the flag means Base_GetCurrentTopWindow must
            // rescan on its next call.
            m_CheckTopWindowFlag = true;
            m_TopWindowCache = null;
        }

        protected BaseWindow Base_GetCurrentTopWindow()
        {
            // The cached result, possibly null, is reused until the next MarkTopWindowDirty.
            if (!m_CheckTopWindowFlag)
            {
                return m_TopWindowCache;
            }

            BaseWindow topWindow = null;

            if (m_ShownWindowsDic.Count > 0)
            {
                // Picks the greatest MinPanelDepth; on a tie, the window met first in dictionary
                // enumeration wins because only a strictly greater depth replaces it. For example,
                // depths 100, 151 and 151 give the first 151 window.
                foreach (var kvp in m_ShownWindowsDic)
                {
                    var window = kvp.Value;

                    if (topWindow == null)
                    {
                        topWindow = window;
                    }
                    else if (window.MinPanelDepth > topWindow.MinPanelDepth)
                    {
                        topWindow = window;
                    }
                }
            }

            // An empty shown set caches null as the top window.
            m_TopWindowCache = topWindow;
            m_CheckTopWindowFlag = false;
            return topWindow;
        }

        protected BaseWindow Base_GetCurrentFocusWindow()
        {
            // Focus is defined as the top window, and Update routes key input through this.
            return Base_GetCurrentTopWindow();
        }

        /// <summary>
        /// Subclasses map each window type to its parent root and minimum panel depth;
        /// EndInitWindow and AdjustWindowDepth use the root, and AdjustWindowDepth also uses the
        /// base depth.
        /// </summary>
        protected abstract Transform GetTargetWindowRoot(UIWindowType windowType);
        protected abstract int GetTargetWindowBaseDepth(UIWindowType windowType);
    }
}
