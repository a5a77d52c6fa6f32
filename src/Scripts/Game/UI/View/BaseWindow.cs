/*
 * Base for UI windows whose life is split into internal steps: Init, BeforeShow, _Internal_OnShow,
 * AfterShow, BeforeHide, _Internal_OnHide and AfterHide. Each step forwards to a protected virtual
 * hook that a subclass overrides. m_IsShown and m_IsLock are the shared state: the window counts
 * as shown from BeforeShow until AfterHide, and it is locked during each transition, so collider
 * and background-mask clicks are ignored then. Unity callbacks run the base class first and then
 * the matching hook, and Hide and Close pass the window to the UIManager singleton when one
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI.Core;

namespace Game.UI
{
    public abstract class BaseWindow : BaseUITween
    {
        public int MinPanelDepth { get; internal set; }

        protected abstract void OnInitProperty(ref UIWindowProperty property);

        protected UIWindowProperty m_WindowProperty = new UIWindowProperty();
        public UIWindowProperty WindowProperty { get { return m_WindowProperty; } }

        protected List<BaseView> m_ViewList = new List<BaseView>();
        protected bool m_IsShown = false;
        protected bool m_IsLock = false;
        public bool IsShown { get { return m_IsShown; } }
        public bool IsLock { get { return m_IsLock; } }

        protected GameObject m_BgMaskObj;
        public bool HasColliderBg { get { return m_BgMaskObj != null; } }

        internal void Init()
        {
            // Set before OnInitProperty, so a subclass filling in the property already sees 1 and
            // can raise it.
            MinPanelDepth = 1;
            // The property is filled before OnInit, so OnInit can read it.
            OnInitProperty(ref m_WindowProperty);
            OnInit();
            _InitView();
        }

        internal void InitEnd()
        {
            OnInitEnd();
        }

        public override void Awake()
        {
            base.Awake();
            OnAwake();
        }

        public override void Start()
        {
            base.Start();
            // Wiring happens in Start, so it covers the colliders under the window at that point,
            // inactive ones included; colliders added later are not wired.
            _RegisterBaseEvent();
            OnStart();
        }

        public override void Update()
        {
            base.Update();
            OnUpdate();
        }

        public override void LateUpdate()
        {
            base.LateUpdate();
            OnLateUpdate();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            OnDestroyWindow();
            if (_poolSet != null)
            {
                _poolSet.Clear();
            }
        }

        private void _InitView()
        {
        }

        private void _RegisterBaseEvent()
        {
            var boxList = this.GetComponentsInChildren<BoxCollider>(true);
            if (boxList != null)
            {
                for (int i = 0; i < boxList.Length; ++i)
                {
                    var go = boxList[i].gameObject;
                    var listener = go.GetComponent<UIEventListener>();
                    // A collider that already has a click handler keeps it and does not get the
                    // window's handler, so its click does not also reach OnClickCollider.
                    if (listener == null)
                    {
                        listener = go.AddComponent<UIEventListener>();
                        listener.onClick += _OnBoxColliderClick;
                    }
                    else if (listener.onClick == null)
                    {
                        listener.onClick += _OnBoxColliderClick;
                    }
                }
            }
        }

        private void _OnBoxColliderClick(GameObject go)
        {
            if (m_IsLock)
                return;
            OnClickCollider(go);
        }

        private void _OnClickBgMask(GameObject go)
        {
            if (m_IsLock)
                return;
            OnClickBgMask();
        }

        internal void BeforeShow(UIWindowContextData showData)
        {
            // The hook runs before the flags change, so it still sees the previous shown state;
            // the lock then holds until AfterShow.
            OnBeforeShow(showData);
            m_IsShown = true;
            m_IsLock = true;
        }

        internal void _Internal_OnShow(UIWindowContextData showData)
        {
            OnShow(showData);
        }

        internal void AfterShow(UIWindowContextData showData)
        {
            m_IsLock = false;
            OnAfterShow(showData);
        }

        internal void BeforeHide()
        {
            OnBeforeHide();
            // The lock is set after OnBeforeHide and lasts until AfterHide clears it.
            m_IsLock = true;
        }

        internal void _Internal_OnHide()
        {
            OnHide();
        }

        internal void AfterHide()
        {
            // Both flags are cleared before OnAfterHide, so the hook sees a hidden, unlocked
            // window.
            m_IsShown = false;
            m_IsLock = false;
            OnAfterHide();
        }

        internal void AfterAddBgMask(GameObject bgMaskGo)
        {
            if (bgMaskGo != null)
            {
                // A window keeps one mask, so a new mask destroys the old one first, and assigning
                // onClick replaces any handler the mask already had. A null mask leaves the
                // current one in place.
                _RemoveColliderBg();
                m_BgMaskObj = bgMaskGo;
                UIEventListener.Get(bgMaskGo).onClick = _OnClickBgMask;
            }
        }
        private void _RemoveColliderBg()
        {
            if (m_BgMaskObj != null)
            {
                GameObject.Destroy(m_BgMaskObj);
                m_BgMaskObj = null;
            }
        }

        internal void ResetWindow()
        {
            OnResetWindow();
        }

        internal void InputKeyUpdate()
        {
            // Unity reports the Android back button as Escape; OnInputKeyUpdate still runs on
            // every call after this check.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnAndroidBackDown();
            }
            OnInputKeyUpdate();
        }

        protected virtual void OnInit()
        {

        }

        protected virtual void OnInitEnd()
        {

        }

        protected virtual void OnBeforeShow(UIWindowContextData showData)
        {

        }

        protected virtual void OnShow(UIWindowContextData showData)
        {

        }

        protected virtual void OnAfterShow(UIWindowContextData showData)
        {

        }

        protected virtual void OnBeforeHide()
        {

        }

        protected virtual void OnHide()
        {

        }

        protected virtual void OnAfterHide()
        {

        }

        protected virtual void OnClickCollider(GameObject go)
        {

        }

        protected virtual void OnClickBgMask()
        {

        }

        protected virtual void OnResetWindow()
        {

        }

        protected virtual void OnInputKeyUpdate()
        {

        }

        protected virtual void OnAndroidBackDown()
        {

        }

        protected virtual void OnAwake()
        {

        }

        protected virtual void OnStart()
        {

        }

        protected virtual void OnUpdate()
        {

        }

        protected virtual void OnLateUpdate()
        {

        }

        protected virtual void OnDestroyWindow()
        {

        }

        #region 一些基础的快捷接口
        public void Hide(bool animate = true)
        {
            if (MonoSingleton<UIManager>.InstanceNotAutoCreate != null)
            {
                MonoSingleton<UIManager>.InstanceNotAutoCreate.HideWindow(this, animate);
            }
        }

        public void Close(bool animate = true)
        {
            // Without a UIManager instance, Hide and Close do nothing.
            if (MonoSingleton<UIManager>.InstanceNotAutoCreate != null)
            {
                if (animate)
                {
                    MonoSingleton<UIManager>.InstanceNotAutoCreate.HideWindow(this, () =>
                    {
                        // The hide completes later, so the instance is checked again before the
                        // window is destroyed.
                        if (MonoSingleton<UIManager>.InstanceNotAutoCreate != null)
                        {
                            MonoSingleton<UIManager>.InstanceNotAutoCreate.DestroyWindow(this);
                        }
                    });
                }
                else
                {
                    MonoSingleton<UIManager>.InstanceNotAutoCreate.DestroyWindow(this);
                }
            }
        }
        public void Lock()
        {
            // Later show and hide steps overwrite this flag, so a manual lock lasts only until the
            // next transition.
            m_IsLock = true;
        }

        public void UnLock()
        {
            m_IsLock = false;
        }
        #endregion


        private Core.UIPoolSet _poolSet;

        protected Core.UIPoolSet PoolSet
        {
            get
            {
                // Created on first use with this window as owner; OnDestroy clears it only if it
                // was created.
                if (_poolSet == null)
                {
                    _poolSet = new Core.UIPoolSet(this);
                }
                return _poolSet;
            }
        }
    }
}
