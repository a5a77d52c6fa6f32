/*
 * Gives each MonoBehaviour subclass T one shared instance. Instance returns the registered object,
 * or else finds one in the scene, or else creates a GameObject named "[T]" with T added. Awake
 * registers the first instance to wake, and Init runs OnInit at most once per object, whatever
 * order Instance and Awake run in.
 */
using UnityEngine;

namespace Game
{
    public abstract class UnitySingleton<T> : MonoBehaviour where T : UnitySingleton<T>
    {
        private static T _instance;

        private bool _IsSingletonInit;


        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType(typeof(T)) as T;

                    if (_instance == null)
                    {
                        GameObject obj = new GameObject(string.Format("[{0}]", typeof(T).Name));
                        // AddComponent runs Awake at once, which registers the new object and runs
                        // Init, so only an object found in the scene needs the explicit Init call
                        // below.
                        _instance = obj.AddComponent<T>();
                    }
                    else
                    {
                        _instance.Init();
                    }
                }

                return _instance;
            }
        }


        public static T InstanceNotAutoCreate
        {
            get { return _instance; }
        }


        protected virtual void Awake()
        {
            if (_instance == null)
            {
                _instance = this as T;
                Init();
            }
        }

        protected virtual void OnDestroy()
        {
            this._IsSingletonInit = false;
            if (_instance == this)
            {
                _instance = null;
            }
        }


        public void Init()
        {
            if (!this._IsSingletonInit)
            {
                this._IsSingletonInit = true;
                this.OnInit();
            }
        }

        protected abstract void OnInit();

    }
}
