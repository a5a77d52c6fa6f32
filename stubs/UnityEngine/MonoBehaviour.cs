// Stand-in for Unity's MonoBehaviour (UnityEngine): coroutines, Invoke, print; messages run by PlayerLoop.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
        internal bool m_StartQueued;

        public static void print(object message) { Debug.Log(message); }

        // ---- coroutines --------------------------------------------------------------------
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            return CoroutineScheduler.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null, false); }
        public Coroutine StartCoroutine(string methodName, object value) { return StartCoroutine(methodName, value, true); }

        Coroutine StartCoroutine(string methodName, object value, bool hasValue)
        {
            object result;
            if (!Messages.TryCall(this, methodName, value, hasValue, out result) || !(result is IEnumerator))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return CoroutineScheduler.Start(this, (IEnumerator)result, methodName);
        }

        public void StopCoroutine(IEnumerator routine) { CoroutineScheduler.Stop(this, routine); }
        public void StopCoroutine(Coroutine routine) { CoroutineScheduler.Stop(this, routine); }
        public void StopCoroutine(string methodName) { CoroutineScheduler.Stop(this, methodName); }
        public void StopAllCoroutines() { CoroutineScheduler.StopAll(this); }

        // ---- invoke ------------------------------------------------------------------------
        public void Invoke(string methodName, float time) { InvokeScheduler.Add(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { InvokeScheduler.Add(this, methodName, time, repeatRate); }
        public void CancelInvoke() { InvokeScheduler.Cancel(this, null); }
        public void CancelInvoke(string methodName) { InvokeScheduler.Cancel(this, methodName); }
        public bool IsInvoking() { return InvokeScheduler.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return InvokeScheduler.IsInvoking(this, methodName); }
    }
}
