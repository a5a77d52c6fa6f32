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
                if (UnitySingleton<T>._instance == null)
                {
                    UnitySingleton<T>._instance = FindObjectOfType(typeof(T)) as T;

                    if (UnitySingleton<T>._instance == null)
                    {
                        GameObject obj = new GameObject(string.Format("[{0}]", typeof(T).Name));
                        UnitySingleton<T>._instance = obj.AddComponent<T>();
                    }
                    else
                    {
                        UnitySingleton<T>._instance.Init();
                    }
                }

                return UnitySingleton<T>._instance;
            }
        }


        public static T InstanceNotAutoCreate
        {
            get { return UnitySingleton<T>._instance; }
        }


        protected virtual void Awake()
        {
            if (UnitySingleton<T>._instance == null)
            {
                UnitySingleton<T>._instance = this as T;
                Init();
            }
        }

        protected virtual void OnDestroy()
        {
            this._IsSingletonInit = false;
            if (UnitySingleton<T>._instance == this)
            {
                UnitySingleton<T>._instance = (T)null;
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
