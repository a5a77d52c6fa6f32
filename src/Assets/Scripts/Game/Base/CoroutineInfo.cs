/*
 * Wraps one IEnumerator so that it can be started, paused, resumed and stopped through the shared
 * CoroutineController instance. The controller runs a wrapper enumerator, and that wrapper steps
 * the wrapped enumerator only while the run is active and not paused. Each Start increments a run
 * id. A wrapper whose id no longer matches exits silently, so only the latest run raises
 * onFinished.
 */
using System.Collections;
using UnityEngine;

using Game;

namespace Game
{
    /// <summary>
    /// COROUTINE
    /// CoroutineController.CreateCoroutine() returns CoroutineInfo.
    /// </summary>
    public class CoroutineInfo
    {
        public delegate void FinishedDelegate();
        /// <summary>
        /// Raised when the current run ends, either because the wrapped enumerator finished or
        /// because Stop was called; a run replaced by a newer Start does not raise it.
        /// </summary>
        public event FinishedDelegate onFinished;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="coroutine">The coroutine to be managed.</param>
        public CoroutineInfo(IEnumerator coroutine)
        {
            m_Coroutine = coroutine;
        }

        public bool isRunning
        {
            get
            {
                return m_Running;
            }
        }
        public bool isPaused
        {
            get
            {
                return m_Paused;
            }
        }

        public Coroutine Start()
        {
            if (!m_Running)
            {
                this.m_Running = true;
                // The same enumerator instance is reused, so a Start after Stop continues from
                // where it left off, not from the beginning.
                return CoroutineController.Instance.StartCoroutine(this.CallWrapper(++m_RunId));
            }
            return null;
        }
        public void Pause()
        {
            m_Paused = true;
        }
        public void Unpause()
        {
            m_Paused = false;
        }
        public void Stop()
        {
            // This takes effect the next time the wrapper resumes and checks its loop condition,
            // not immediately.
            m_Running = false;
            m_Paused = false;
        }

        private IEnumerator CallWrapper(int runId)
        {
            IEnumerator e = m_Coroutine;
            while (m_Running && runId == m_RunId)
            {
                if (m_Paused)
                {
                    yield return null;
                }
                else
                {
                    if (e != null && e.MoveNext())
                    {
                        yield return e.Current;
                    }
                    else
                    {
                        m_Running = false;
                    }
                }
            }

            if (onFinished != null && runId == m_RunId)
            {
                onFinished();
            }
        }

        #region PRIVATE MEMBER

        private IEnumerator m_Coroutine = null;
        private bool m_Running = false;
        private bool m_Paused = false;
        private int m_RunId = 0;

        #endregion PRIVATE MEMBER
    }
}
