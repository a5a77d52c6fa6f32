/*
 * Runs actions queued from any thread on Unity's main thread, once per frame in Update. The
 * instance property finds or creates the single component on first use, and that component
 * survives scene loads. It drains a shared queue guarded by a lock, and callers add to that queue
 * through DispatchMainQueue.
 */
namespace Game.Loop
{
    using UnityEngine;
    using System.Collections.Generic;
    using System;

    public class MainLoop : MonoBehaviour
    {
        private static MainLoop m_Instance = null;
        private static object m_AsyncLock_Instance = new object();

        private static object m_AsyncLock_FuncList = new object();
        private List<Action> m_FuncList = new List<Action>();

        //------------------------------------------------------------------------------------------

        public static MainLoop instance
        {
            get
            {
                // This check sits outside the lock so the lock is skipped once the instance
                // exists, and Init checks for null again under the lock.
                if (m_Instance == null)
                {
                    lock (m_AsyncLock_Instance)
                        Init();
                }

                return m_Instance;
            }
        }

        //------------------------------------------------------------------------------------------

        void Awake()
        {
            // Setting the instance here also covers a MainLoop placed in a scene before anything
            // asked for it.
            DontDestroyOnLoad(this.gameObject);
            m_Instance = this;
        }

        void Update()
        {
            // The lock is held while actions run, so other threads calling Enqueue wait until the
            // drain ends. An action that enqueues on the main thread re-enters the lock, and its
            // new action runs in this same frame.
            lock (m_AsyncLock_FuncList)
            {
                if (m_FuncList.Count > 0)
                {
                    while (m_FuncList.Count > 0)
                    {
                        // Taking from index 0 runs actions in the order they were queued.
                        Action action = m_FuncList[0];
                        m_FuncList.RemoveAt(0);
                        if (action != null)
                            action();
                    }

                    m_FuncList.Clear();
                }
            }
        }

        /// <summary>
        /// 加入队列，等待主线程执行
        /// </summary>
        private void Enqueue(Action action)
        {
            if (action != null)
            {
                lock (m_AsyncLock_FuncList)
                {
                    m_FuncList.Add(action);
                }
            }
        }

        //------------------------------------------------------------------------------------------

        public static void Init()
        {
            if (m_Instance == null)
            {
                m_Instance = (MainLoop)FindObjectOfType(typeof(MainLoop));
                if (m_Instance == null)
                {
                    m_Instance = new GameObject("[MainLoop]", typeof(MainLoop)).GetComponent<MainLoop>();
                    m_Instance.gameObject.hideFlags = HideFlags.None;
                }
            }
        }

        /// <summary>
        /// 加入队列，等待主线程执行
        /// </summary>
        public static void DispatchMainQueue(Action action)
        {
            instance.Enqueue(action);
        }
    }
}
