/*
 * Lets an object that is not a MonoBehaviour receive Unity lifecycle messages. A MonoDispatcher
 * component is attached to a GameObject and an IMono target is bound to it; each Unity message is
 * then forwarded while a target is bound. Unbinding clears the target and removes the component.
 */
namespace Game.Mono
{
    using UnityEngine;

    /// <summary>
    /// 代理 Mono
    /// </summary>
    public class MonoDispatcher : MonoBehaviour
    {
        private IMono m_Target;
        private bool m_IsDestroyed = false;

        public IMono bindingTarget
        {
            get { return m_Target; }
        }

        /// <summary>
        /// Returns null for a null GameObject; the component is marked not editable in the
        /// Inspector.
        /// </summary>
        public static MonoDispatcher Attach(GameObject go)
        {
            if (go != null)
            {
                var dispatcher = go.AddComponent<MonoDispatcher>();
                dispatcher.hideFlags = HideFlags.NotEditable;
                return dispatcher;
            }

            return null;
        }

        public void BindTarget(IMono target, bool call_OnEnable)
        {
            m_Target = target;

            // Unity already sent Awake during AddComponent, before any target was bound, so the
            // target's Awake is run here by hand. The underscores keep Unity from calling this
            // method itself.
            __Awake();

            // OnEnable likewise fired before binding, so the caller decides whether the target
            // receives it now.
            if (call_OnEnable)
            {
                OnEnable();
            }
        }

        public void RemoveBindingTarget()
        {
            // The target is cleared first, so the OnDestroy that follows does not reach the
            // target.
            m_Target = null;

            if (!m_IsDestroyed)
            {
                // Destroy cannot be used outside play mode, so edit-time removal uses
                // DestroyImmediate.
                if (Application.isPlaying)
                {
                    Destroy(this);
                }
                else
                {
                    DestroyImmediate(this);
                }
            }
        }

        private void __Awake()
        {
            if (m_Target != null)
            {
                m_Target.Awake();
            }
        }

        private void Start()
        {
            if (m_Target != null)
            {
                m_Target.Start();
            }
        }

        private void Update()
        {
            if (m_Target != null)
            {
                m_Target.Update();
            }
        }

        private void LateUpdate()
        {
            if (m_Target != null)
            {
                m_Target.LateUpdate();
            }
        }

        private void OnEnable()
        {
            if (m_Target != null)
            {
                m_Target.OnEnable();
            }
        }

        private void OnDisable()
        {
            if (m_Target != null)
            {
                m_Target.OnDisable();
            }
        }

        private void OnDestroy()
        {
            // Marks the component as gone so a later RemoveBindingTarget does not destroy it
            // again; the target gets OnDestroy once and is then released.
            m_IsDestroyed = true;

            if (m_Target != null)
            {
                m_Target.OnDestroy();
                m_Target = null;
            }
        }

        private void OnApplicationFocus(bool focusStatus)
        {
            if (m_Target != null)
            {
                m_Target.OnApplicationFocus(focusStatus);
            }
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (m_Target != null)
            {
                m_Target.OnApplicationPause(pauseStatus);
            }
        }

        private void OnApplicationQuit()
        {
            if (m_Target != null)
            {
                m_Target.OnApplicationQuit();
            }
        }
    }
}
