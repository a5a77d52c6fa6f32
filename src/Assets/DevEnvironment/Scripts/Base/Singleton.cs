/*
 * Gives each subclass T one shared instance, created lazily on the first read of Instance under a
 * double-checked lock. Init runs on the new object before it is stored, so OnInit overrides run
 * once, before Instance returns it.
 */
using System;

namespace Game
{
    /// <summary>
    /// 单例(线程安全)
    /// </summary>
    /// <typeparam name="T">子类</typeparam>
    public abstract class Singleton<T> where T : Singleton<T>, new()
    {
        private static T _instance = null;
        private static readonly object _lock = new object();
        private bool _IsSingletonInit = false;

        protected Singleton()
        {

        }

        public static T Instance
        {
            get
            {
                // The check outside the lock skips locking once the instance exists; the check
                // inside stops a thread that waited on the lock from building a second instance.
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            T instance = (T)Activator.CreateInstance(typeof(T));

                            instance.Init();
                            _instance = instance;
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Returns null until Instance has created the object; it never creates one itself.
        /// </summary>
        public static T InstanceNotAutoCreate
        {
            get
            {
                return _instance;
            }
        }

        public void Init()
        {
            // The flag belongs to each instance, so extra Init calls skip OnInit.
            if (!_IsSingletonInit)
            {
                _IsSingletonInit = true;
                OnInit();
            }
        }

        protected virtual void OnInit()
        {

        }
    }
}
