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
                return CoroutineController.Instance.StartCoroutine(this.CallWrapper());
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
            m_Running = false;
            m_Paused = false;
        }

        private IEnumerator CallWrapper()
        {
            IEnumerator e = m_Coroutine;
            while (m_Running)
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

            if (onFinished != null)
            {
                onFinished();
            }
        }

        #region PRIVATE MEMBER

        private IEnumerator m_Coroutine = null;
        private bool m_Running = false;
        private bool m_Paused = false;

        #endregion PRIVATE MEMBER
    }
}
