/*
 * Runs delayed actions through coroutines on a singleton object that OnInit keeps alive across
 * scene loads and hides from the hierarchy. CreateCoroutine only wraps an iterator in a
 * CoroutineInfo and starts nothing itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Game;

namespace Game
{
    public class CoroutineController : UnitySingleton<CoroutineController>
    {
        public CoroutineController()
        {}

        protected override void OnInit()
        {
            DontDestroyOnLoad(this.gameObject);
            this.gameObject.hideFlags = HideFlags.HideInHierarchy;
        }

        /// <summary>
        /// Create a CoroutineInfo wrapping the given coroutine.
        /// </summary>
        /// <param name="coroutine">The coroutine to run.</param>
        /// <returns>CoroutineInfo used to stop or control the coroutine.</returns>
        public static CoroutineInfo CreateCoroutine(IEnumerator coroutine)
        {
            // A null coroutine yields null rather than a wrapper, so callers must check the
            // result.
            return coroutine == null ? null : new CoroutineInfo(coroutine);
        }

        public void DelayDoAction(float delay, Action action)
        {
            // A null action starts no coroutine.
            if (action != null)
            {
                StartCoroutine(this._DelayDoAction(delay, action));
            }
        }
        private IEnumerator _DelayDoAction(float delay, Action action)
        {
            // Negative delays are clamped to zero, so -2 waits 0 seconds. WaitForSeconds counts
            // scaled time, so a Time.timeScale of 0 holds the action back.
            yield return new WaitForSeconds(Mathf.Max(0f, delay));
            if (action != null)
            {
                action();
            }
        }
    }
}
