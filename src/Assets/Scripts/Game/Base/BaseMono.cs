/*
 * Lets a plain C# object act like a MonoBehaviour by binding it to a Unity GameObject through a
 * dispatcher obtained from MonoDispatcher.Attach. Bind caches the GameObject and its Transform and
 * hands this instance to the dispatcher, while DeBind and Dispose release it and clear the cache.
 * Most instance members forward to that dispatcher. Each forwarding member first checks the
 * binding, and when unbound it logs a warning and returns null, false or nothing instead of
 * throwing. The lifecycle methods are empty virtuals for subclasses to override, and the static
 * members pass straight through to UnityEngine.Object and need no binding.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

using Game.Mono;

namespace Game
{
    /// <summary>
    /// Implements IDisposable, so a using block or an explicit Dispose detaches the instance.
    /// Disposing does not destroy the bound GameObject.
    /// </summary>
    public abstract class BaseMono : IDisposable, IMonoEvent, IMono
    {
        /// <summary>
        /// Protected because the class is abstract. A new instance starts unbound, with m_Mono,
        /// m_GameObject and m_Transform all null until Bind.
        /// </summary>
        protected BaseMono()
        {}

        /// <summary>
        /// Dispatcher for the current binding, where null means unbound. It is the only field the
        /// forwarding members test, so gameObject and transform are not consulted there.
        /// </summary>
        private MonoDispatcher m_Mono = null;

        /// <summary>
        /// 绑定Unity的GameObject
        /// </summary>
        /// <param name="go"></param>
        public void Bind(GameObject go)
        {
            // A null go is ignored, and so is the GameObject that is already bound. Calling Bind
            // twice with the same object keeps the existing dispatcher instead of detaching and
            // attaching again.
            if (go != null && go != m_GameObject)
            {
                // Releases any earlier binding before the fields are overwritten, so the previous
                // dispatcher has its target removed rather than still pointing at this instance.
                DeBind();

                m_GameObject    = go;
                m_Transform     = go.transform;

                // The returned dispatcher is what every forwarding member below calls into for the
                // lifetime of this binding.
                m_Mono          = MonoDispatcher.Attach(go);
                // Whether go is active in the hierarchy at this moment is passed to BindTarget
                // along with this instance. An inactive go gives false here.
                var __active    = go.activeInHierarchy;
                m_Mono.BindTarget(this, __active);
            }
        }
        public void DeBind()
        {
            // Does nothing when unbound. Otherwise the dispatcher, GameObject and Transform are
            // cleared together, so after DeBind gameObject and transform return null and
            // forwarding members warn again.
            if (m_Mono != null)
            {
                m_Mono.RemoveBindingTarget();
                m_Mono = null;

                m_GameObject = null;
                m_Transform = null;
            }
        }
        /// <summary>
        /// Only unbinds and leaves the GameObject in place. A second call is a no-op because DeBind
        /// checks m_Mono first.
        /// </summary>
        public void Dispose()
        {
            DeBind();
        }

        #region MonoBahaviour需要实现的事件
        /// <summary>
        /// Empty virtual methods named after MonoBehaviour messages and application callbacks. A
        /// subclass overrides just the ones it needs, and because the base bodies do nothing,
        /// calling base is optional.
        /// </summary>
        public virtual void Awake()
        {}
        public virtual void Start()
        {}
        public virtual void Update()
        {}
        public virtual void LateUpdate()
        {}
        public virtual void OnEnable()
        {}
        public virtual void OnDisable()
        {}
        public virtual void OnDestroy()
        {}
        public virtual void OnApplicationFocus(bool focusStatus)
        {}
        public virtual void OnApplicationPause(bool pauseStatus)
        {}
        public virtual void OnApplicationQuit()
        {}
        #endregion

        #region MonoBahaviour的公共接口 和 其它的CallBack层的公共接口
        /// <summary>
        /// Every forwarding member follows this shape. With no binding it logs through __NotBind
        /// and returns the type's fallback, which is null here, so a coroutine started before Bind
        /// never runs and the caller gets a null Coroutine back.
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.StartCoroutine(methodName);
        }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.StartCoroutine(methodName, value);
        }
        /// <summary>
        /// For example, StartCoroutine(MyRoutine()) on an unbound instance creates the iterator but
        /// never advances it, so no code inside MyRoutine executes.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.StartCoroutine(routine);
        }
        /// <summary>
        /// The stop and cancel members have no return value, so when unbound the logged warning is
        /// the only sign that the call did nothing.
        /// </summary>
        public void StopAllCoroutines()
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.StopAllCoroutines();
        }
        public void StopCoroutine(Coroutine routine)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.StopCoroutine(routine);
        }
        public void StopCoroutine(string methodName)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.StopCoroutine(methodName);
        }
        public void StopCoroutine(IEnumerator routine)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.StopCoroutine(routine);
        }
        public void CancelInvoke(string methodName)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.CancelInvoke(methodName);
        }
        public void CancelInvoke()
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.CancelInvoke();
        }
        /// <summary>
        /// Invoke and InvokeRepeating pass the method name and times to the dispatcher unchanged.
        /// When unbound, the scheduled call is dropped, not queued for a later Bind.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.Invoke(methodName, time);
        }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.InvokeRepeating(methodName, time, repeatRate);
        }
        /// <summary>
        /// Returns false when unbound, the same answer as a bound object with nothing pending,
        /// apart from the logged warning.
        /// </summary>
        public bool IsInvoking()
        {
            if (m_Mono == null) {
                __NotBind();
                return false;
            }
            return m_Mono.IsInvoking();
        }
        public bool IsInvoking(string methodName)
        {
            if (m_Mono == null) {
                __NotBind();
                return false;
            }
            return m_Mono.IsInvoking(methodName);
        }
        /// <summary>
        /// Reading while unbound gives false. Writing while unbound is discarded, so a value set
        /// before Bind is not applied once bound.
        /// </summary>
        public bool enabled
        {
            get
            {
                if (m_Mono == null) {
                    __NotBind();
                    return false;
                }
                return m_Mono.enabled;
            }
            set
            {
                if (m_Mono == null) {
                    __NotBind();
                    return;
                }
                m_Mono.enabled = value;
            }
        }
        /// <summary>
        /// False when unbound, with a warning. When bound, it reports the dispatcher's own state.
        /// </summary>
        public bool isActiveAndEnabled
        {
            get
            {
                if (m_Mono == null) {
                    __NotBind();
                    return false;
                }
                return m_Mono.isActiveAndEnabled;
            }
        }
        /// <summary>
        /// The broadcast variants are fire-and-forget: when unbound they warn and return, so no
        /// receiver is called.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.BroadcastMessage(methodName, parameter);
        }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.BroadcastMessage(methodName, parameter, options);
        }
        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.BroadcastMessage(methodName, options);
        }
        public void BroadcastMessage(string methodName)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.BroadcastMessage(methodName);
        }
        /// <summary>
        /// When unbound this returns false after warning, whereas the tag property below returns
        /// null without any warning.
        /// </summary>
        public bool CompareTag(string tag)
        {
            if (m_Mono == null) {
                __NotBind();
                return false;
            }
            return m_Mono.CompareTag(tag);
        }
        /// <summary>
        /// Component lookups return null when unbound, the same value as a bound search that finds
        /// nothing, so the warning is the only way to tell the two apart.
        /// </summary>
        public UnityEngine.Component GetComponent(Type type)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponent(type);
        }
        public T GetComponent<T>() where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponent<T>();
        }
        public UnityEngine.Component GetComponent(string type)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponent(type);
        }
        public UnityEngine.Component GetComponentInChildren(Type t)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentInChildren(t);
        }
        public UnityEngine.Component GetComponentInChildren(Type t, bool includeInactive)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentInChildren(t, includeInactive);
        }
        public T GetComponentInChildren<T>(bool includeInactive) where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentInChildren<T>(includeInactive);
        }
        public T GetComponentInChildren<T>() where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentInChildren<T>();
        }
        public UnityEngine.Component GetComponentInParent(Type t)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentInParent(t);
        }
        public T GetComponentInParent<T>() where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentInParent<T>();
        }
        /// <summary>
        /// List-filling overloads leave results untouched when unbound, so a list reused from an
        /// earlier call still holds its old entries. Clear it beforehand if that matters.
        /// </summary>
        public void GetComponents(Type type, List<UnityEngine.Component> results)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.GetComponents(type, results);
        }
        /// <summary>
        /// Array-returning overloads give null rather than an empty array when unbound, so
        /// iterating the result directly throws NullReferenceException.
        /// </summary>
        public UnityEngine.Component[] GetComponents(Type type)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponents(type);
        }
        public T[] GetComponents<T>() where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponents<T>();
        }
        public void GetComponents<T>(List<T> results) where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.GetComponents<T>(results);
        }
        public UnityEngine.Component[] GetComponentsInChildren(Type t)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentsInChildren(t);
        }
        public T[] GetComponentsInChildren<T>() where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentsInChildren<T>();
        }
        public UnityEngine.Component[] GetComponentsInChildren(Type t, bool includeInactive)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentsInChildren(t, includeInactive);
        }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.GetComponentsInChildren<T>(includeInactive, result);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentsInChildren<T>(includeInactive);
        }
        public void GetComponentsInChildren<T>(List<T> results) where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.GetComponentsInChildren<T>(results);
        }
        /// <summary>
        /// Parent searches follow the same rules as the child searches: a null array or an
        /// untouched list when unbound.
        /// </summary>
        public T[] GetComponentsInParent<T>() where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentsInParent<T>();
        }
        public void GetComponentsInParent<T>(bool includeInactive, List<T> results) where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.GetComponentsInParent<T>(includeInactive, results);
        }
        public T[] GetComponentsInParent<T>(bool includeInactive) where T : UnityEngine.Component
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentsInParent<T>(includeInactive);
        }
        public UnityEngine.Component[] GetComponentsInParent(Type t)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentsInParent(t);
        }
        public UnityEngine.Component[] GetComponentsInParent(Type t, bool includeInactive)
        {
            if (m_Mono == null) {
                __NotBind();
                return null;
            }
            return m_Mono.GetComponentsInParent(t, includeInactive);
        }
        /// <summary>
        /// SendMessage and SendMessageUpwards follow the same rule as BroadcastMessage: when
        /// unbound, nothing is sent.
        /// </summary>
        public void SendMessage(string methodName)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.SendMessage(methodName);
        }
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.SendMessage(methodName, options);
        }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.SendMessage(methodName, value, options);
        }
        public void SendMessage(string methodName, object value)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.SendMessage(methodName, value);
        }
        public void SendMessageUpwards(string methodName, object value)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.SendMessageUpwards(methodName, value);
        }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.SendMessageUpwards(methodName, value, options);
        }
        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.SendMessageUpwards(methodName, options);
        }
        public void SendMessageUpwards(string methodName)
        {
            if (m_Mono == null) {
                __NotBind();
                return;
            }
            m_Mono.SendMessageUpwards(methodName);
        }
        #endregion

        /// <summary>
        /// Cached in Bind from go and go.transform and cleared in DeBind, so they are set only
        /// together with m_Mono.
        /// </summary>
        private GameObject m_GameObject = null;
        private Transform m_Transform = null;

        /// <summary>
        /// Plain getter with no binding check or warning, returning null when unbound.
        /// </summary>
        public GameObject gameObject
        {
            get
            {
                return m_GameObject;
            }
        }
        public Transform transform
        {
            get
            {
                return m_Transform;
            }
        }
        /// <summary>
        /// Guards on m_GameObject instead of m_Mono and stays silent. When unbound, the getter
        /// returns null and the setter drops the value without logging.
        /// </summary>
        public string tag
        {
            get
            {
                if (m_GameObject != null)
                {
                    return m_GameObject.tag;
                }
                return null;
            }
            set
            {
                if (m_GameObject != null)
                {
                    m_GameObject.tag = value;
                }
            }
        }
        /// <summary>
        /// Same silent fallback as tag: null when unbound, and a name assigned before Bind is lost.
        /// </summary>
        public string name
        {
            get
            {
                if (m_GameObject != null)
                {
                    return m_GameObject.name;
                }
                return null;
            }
            set
            {
                if (m_GameObject != null)
                {
                    m_GameObject.name = value;
                }
            }
        }
        /// <summary>
        /// Static pass-throughs that let subclass code call these Unity names unqualified, as it
        /// would inside a MonoBehaviour. They use no instance state and work whether or not
        /// anything is bound.
        /// </summary>
        public static void print(object message)
        {
            UnityEngine.MonoBehaviour.print(message);
        }
        public static void Destroy(Object obj)
        {
            Object.Destroy(obj);
        }
        public static void Destroy(Object obj, float t)
        {
            Object.Destroy(obj, t);
        }
        public static void DestroyImmediate(Object obj)
        {
            Object.DestroyImmediate(obj);
        }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            Object.DestroyImmediate(obj, allowDestroyingAssets);
        }
        public static void DestroyObject(Object obj, float t)
        {
            Object.DestroyObject(obj, t);
        }
        public static void DestroyObject(Object obj)
        {
            Object.DestroyObject(obj);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            Object.DontDestroyOnLoad(target);
        }
        public static Object FindObjectOfType(Type type)
        {
            return Object.FindObjectOfType(type);
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            return Object.FindObjectOfType<T>();
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            return Object.FindObjectsOfType(type);
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Object.FindObjectsOfType<T>();
        }
        /// <summary>
        /// Instantiate overloads return whatever UnityEngine.Object.Instantiate returns. Apart from
        /// the generic form the result is typed as Object, so callers of the non-generic overloads
        /// must cast.
        /// </summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            return Object.Instantiate(original, parent);
        }
        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            return Object.Instantiate(original, parent, worldPositionStays);
        }
        public static T Instantiate<T>(T original) where T : Object
        {
            return Object.Instantiate<T>(original);
        }
        public static Object Instantiate(Object original)
        {
            return Object.Instantiate(original);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Object.Instantiate(original, position, rotation);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Object.Instantiate(original, position, rotation, parent);
        }

        /// <summary>
        /// base.GetType() yields the runtime type, so the message names the concrete subclass. For
        /// a subclass Foo it logs "[Foo] is not bind to gameObject!" as a warning, not an error,
        /// and execution continues.
        /// </summary>
        private void __NotBind()
        {
            Debug.LogWarning(string.Format("[{0}] is not bind to gameObject!", base.GetType().Name));
        }
    }
}
