/*
 * Serves as the entry point for showing, hiding, destroying and querying UI windows by type; the
 * window operations forward to Base_ methods of BaseUIManager, generic ones passing typeof(T) and
 * instance overloads passing the window's runtime type. OnInit first finds or builds the UI root,
 * then creates a depth entry for every UIWindowType, and keeps the root alive across scene loads.
 * The overridden GetTargetWindowRoot and GetTargetWindowBaseDepth supply each window type's parent
 * node and starting depth, with parent nodes created under the root on first request.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.UI.Core;

namespace Game.UI
{
    /// <summary> UI管理器 </summary>
    public class UIManager : BaseUIManager<UIManager>
    {
        /// <summary>
        /// Cached root transform; once it is set, InitUIRoot skips its whole search.
        /// </summary>
        private Transform uiRootTrans;
        private UIRoot m_uiRoot;
        /// <summary> UI根节点【只读】 </summary>
        public UIRoot Root { get { return m_uiRoot; } }

        /// <summary>
        /// Per window type: the lazily created parent transform and the base depth for windows of
        /// that type.
        /// </summary>
        private class WindowRootInfo
        {
            public Transform root;
            public int startDepth;
        }
        private Dictionary<UIWindowType, WindowRootInfo> m_WindowRootDic = new Dictionary<UIWindowType, WindowRootInfo>();

        //=================================================

        protected override void OnInit()
        {
            // UIRoot初始化
            InitUIRoot();
            // 窗口根节点初始化
            InitWindowRoot();
            // 已存在于场景中的窗口初始化
            InitExistWindows();

            // The UI root is a separate object from the manager, so it is kept across scene loads
            // here, while Awake does the same for the manager itself.
            DontDestroyOnLoad(m_uiRoot.gameObject);
        }

        public override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(this.gameObject);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Only drops the cached entries; the per-type root transforms are not destroyed here.
            m_WindowRootDic.Clear();
        }

        //================ 节点初始化区 ====================

        /// <summary> UI根节点初始化 </summary>
        private void InitUIRoot()
        {
            if (uiRootTrans == null)
            {
                // Search order: an object named "UI Root", then the first active UIRoot whose tag
                // is not in excludeTagsForUIRoot, then a new instance of the root prefab.
                GameObject result = GameObject.Find("UI Root");
                if (result == null)
                {
                    UIRoot[] ui_Root = MonoBehaviour.FindObjectsOfType<UIRoot>();
                    if(ui_Root != null && ui_Root.Length > 0)
                    {
                        for (int i = 0; i < ui_Root.Length; i++)
                        {
                            bool isTargetRoot = true;
                            // With an empty exclusion list, Array.Exists is false and the first
                            // UIRoot found is taken.
                            if(Array.Exists<string>(UIResourceDefine.excludeTagsForUIRoot, (x) => x.Equals(ui_Root[i].gameObject.tag)))
                                isTargetRoot = false;
                            if(isTargetRoot)
                            {
                                result = ui_Root[i].gameObject;
                                break;
                            }
                        }
                    }
                }
                if(result == null)
                {
                    GameObject prefab = LoadPrefab(UIResourceDefine.uiRootPrefabPath);
                    if (prefab != null)
                    {
                        result = GameObject.Instantiate(prefab);
                        // Renamed so a later lookup by name finds it instead of missing it under
                        // Unity's "(Clone)" suffix.
                        result.name = "UI Root";
                    }
                }
                // Without any root no window can be parented, so initialization stops here with an
                // exception.
                if (result == null)
                    throw new Exception("UIManager : Can not find UIRoot!");
                uiRootTrans = result.transform;
                m_uiRoot = uiRootTrans.GetComponent<UIRoot>();
            }
        }

        /// <summary> 窗口根节点初始化 </summary>
        private void InitWindowRoot()
        {
            // Every value of UIWindowType gets an entry whose startDepth is the value itself, so
            // the enum's numbers set the depth band of each window type.
            UIWindowType[] types = Enum.GetValues(typeof(UIWindowType)) as UIWindowType[];
            if (types != null)
            {
                for (int i = 0; i < types.Length; i++)
                {
                    // Roots start null and are created on first use by GetTargetWindowRoot.
                    m_WindowRootDic.Add(types[i], new WindowRootInfo()
                    {
                        root = null,
                        startDepth = (int)types[i],
                    });
                }
            }
        }

        /// <summary> 已存在于场景中的窗口初始化 </summary>
        private void InitExistWindows()
        {
            // 当前设计不允许UIWindow直接编辑在UIRoot下
        }

        //================ 节点调用区 ====================

        protected override Transform GetTargetWindowRoot(UIWindowType windowType)
        {
            WindowRootInfo targetRootInfo;
            if (m_WindowRootDic.TryGetValue(windowType, out targetRootInfo))
            {
                // Created lazily, so only window types actually shown get a node under the UI
                // root, named after the type plus "Root".
                if (targetRootInfo.root == null)
                {
                    Transform result = (new GameObject(windowType.ToString() + "Root")).transform;
                    UITools.AddChildToTarget(uiRootTrans, result, true, true);
                    targetRootInfo.root = result;
                }
                return targetRootInfo.root;
            }
            // Null for a type without an entry.
            return null;
        }
        protected override int GetTargetWindowBaseDepth(UIWindowType windowType)
        {
            WindowRootInfo targetRootInfo;
            if (m_WindowRootDic.TryGetValue(windowType, out targetRootInfo))
                return targetRootInfo.startDepth;
            // Fallback base depth for a type without an entry.
            return 1;
        }

        //=================================================
        //==================== 调用区 =======================
        //=================================================

        #region Window

        public T GetWindow<T>(bool autoCreateIfNotExist = false, bool autoShowIfNotShown = true) where T : BaseWindow
        {
            // Cases: an existing but hidden window with autoShowIfNotShown is shown again through
            // ShowWindow<T>() with animation and no data; any other existing window is returned as
            // is; a missing one is created and shown only if autoCreateIfNotExist, otherwise null.
            BaseWindow baseWindow = Base_GetWindow(typeof(T));
            if (baseWindow != null)
            {
                if (!baseWindow.IsShown && autoShowIfNotShown)
                    return ShowWindow<T>();
                return baseWindow as T;
            }
            else
            {
                if (autoCreateIfNotExist)
                    return ShowWindow<T>();
            }
            return null;
        }


        /// <summary> 获取当前所有显示中的 Window </summary>
        public BaseWindow[] GetAllShownWindows()
        {
            return Base_GetAllShownWindows();
        }

        /// <summary> 判断指定 Window 是否显示中 </summary>
        public bool IsWindowShown<T>() where T : BaseWindow
        {
            return _IsWindowShown(typeof(T));
        }

        #endregion

        #region Show

        /// <summary> 预加载指定Window </summary>
        public void PreLoadWindow<T>() where T : BaseWindow
        {
            Base_PreLoadWindow(typeof(T));
        }

        /// <summary> 获取指定Window。计算层级关系，计算关联窗口层级，显示并摆放指定Window </summary>
        /// <param name="showData">切换显示时候传递的临时数据（可为null）</param>
        public T ShowWindow<T>(UIWindowContextData showData = null) where T : BaseWindow
        {
            // Defaults to an animated show.
            return ShowWindow<T>(true, showData);
        }
        /// <summary> 获取指定Window。计算层级关系，计算关联窗口层级，显示并摆放指定Window </summary>
        /// <param name="animate">是否播放切入动画（有设置动画方式才播放）</param>
        /// <param name="showData">切换显示时候传递的临时数据（可为null）</param>
        public T ShowWindow<T>(bool animate, UIWindowContextData showData = null) where T : BaseWindow
        {
            // These wrappers always pass null as the third argument; the as cast yields null if
            // the base returns something that is not a T.
            BaseWindow result = Base_ShowWindow(typeof(T), animate, null, showData);
            return result as T;
        }

        /// <summary> 获取指定Window。计算层级关系，计算关联窗口层级，显示并摆放指定Window </summary>
        /// <param name="type">窗口类型（请确保其继承自BaseWindow）</param>
        public BaseWindow ShowWindow(Type type)
        {
            // A null type returns null without reaching the base call; otherwise the window is
            // shown animated with no data.
            return type != null ? Base_ShowWindow(type, true, null, null) : null;
        }

        /// <summary> 延迟显示指定窗口 </summary>
        /// <param name="delay">延迟秒数</param>
        public void ShowWindowDelay<T>(float delay, UIWindowContextData showData = null) where T : BaseWindow
        {
            // The coroutine runs on this manager, so it stops if the manager's GameObject is
            // deactivated or destroyed before the delay ends.
            StartCoroutine(_ShowWindowDelay<T>(delay, showData));
        }

        private IEnumerator  _ShowWindowDelay<T>(float delay, UIWindowContextData showData) where T : BaseWindow
        {
            // Negative delays are treated as zero; WaitForSeconds uses scaled time, so a time
            // scale of 0 holds the window back.
            if(delay < 0)
                delay = 0;
            yield return new WaitForSeconds(delay);
            ShowWindow<T>(showData);
        }


        #endregion

        #region Hide

        /// <summary> 请求隐藏指定Window。刷新层级关系，刷新UI关联窗口，处理UI窗口重摆放 </summary>
        /// <param name="animate">是否播放淡出动画（有设置动画方式才播放）</param>
        public void HideWindow(BaseWindow window, bool animate = true)
        {
            // Looks up by the instance's runtime type, so a subclass instance is hidden under its
            // own type, not a base type.
            if (window != null)
                Base_HideWindow(window.GetType(), animate, null);
        }
        /// <summary> 请求隐藏指定Window。刷新层级关系，刷新UI关联窗口，处理UI窗口重摆放 </summary>
        /// <param name="onComplete">隐藏窗口结束后回调</param>
        public void HideWindow(BaseWindow window, Action onComplete)
        {
            // The overloads taking onComplete always animate.
            if (window != null)
                Base_HideWindow(window.GetType(), true, onComplete);
        }
        /// <summary> 请求隐藏指定Window。刷新层级关系，刷新UI关联窗口，处理UI窗口重摆放 </summary>
        /// <param name="animate">是否播放淡出动画（有设置动画方式才播放）</param>
        public void HideWindow<T>(bool animate = true) where T : BaseWindow
        {
            Base_HideWindow(typeof(T), animate, null);
        }
        /// <summary> 请求隐藏指定Window。刷新层级关系，刷新UI关联窗口，处理UI窗口重摆放 </summary>
        /// <param name="onComplete">隐藏窗口结束后回调</param>
        public void HideWindow<T>(Action onComplete) where T : BaseWindow
        {
            Base_HideWindow(typeof(T), true, onComplete);
        }

        //=======================

        /// <summary> 请求隐藏当前所有Window </summary>
        /// <param name="includeFixed">是否包含固定类UI窗口</param>
        public void HideAllWindow(bool includeFixed = false)
        {
            // Windows of the fixed kind stay shown unless includeFixed is true.
            Base_HideAllWindow(includeFixed);
        }

        #endregion

        #region Destroy

        /// <summary> 请求销毁指定Window </summary>
        public void DestroyWindow(BaseWindow window)
        {
            // Destroys by the instance's runtime type, as the HideWindow instance overloads do.
            if (window != null)
                Base_DestroyWindow(window.GetType());
        }

        /// <summary> 请求销毁指定Window </summary>
        public void DestroyWindow<T>() where T : BaseWindow
        {
            Base_DestroyWindow(typeof(T));
        }

        //=======================

        /// <summary> 请求销毁所有已缓存的Window </summary>
        public void DestroyAllWindow()
        {
            Base_DestroyAllWindow();
        }

        #endregion

        #region Reset

        /// <summary> 重置目标窗口 </summary>
        public void ResetWindow<T>() where T : BaseWindow
        {
            Base_ResetWindow(typeof(T));
        }

        #endregion

        #region WindowStack

        /// <summary> 获得当前显示中的最上层 Window </summary>
        public BaseWindow GetCurrentTopWindow()
        {
            return Base_GetCurrentTopWindow();
        }

        #endregion
    }
}
