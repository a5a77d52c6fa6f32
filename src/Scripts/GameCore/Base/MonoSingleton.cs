/*
 * Generic singleton base for BaseMono types: the first read of Instance builds T with its
 * parameterless constructor, and Init creates a GameObject named after T, binds the instance to it
 * and calls OnInit once. Destroying the instance clears the static slot, so the next Instance read
 * builds a new one.
 */
using UnityEngine;

namespace Game
{
public abstract class MonoSingleton<T> : BaseMono where T : MonoSingleton<T>, new()
{
    /// <summary>
    /// One static slot per closed type T, so each subclass has its own instance.
    /// </summary>
    private static T _instance;
    private bool _IsSingletonInit = false;

    protected MonoSingleton()
    {

    }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
                _instance.Init();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 实例，抽象类，程序中需要保证至少有一个自己的实现类。
    /// 注意：MonoSingleton和Singleton的实例区别在于：MonoSingleton的Instance属性会自动创建对象，Singleton则不会
    /// </summary>
    public static T InstanceNotAutoCreate
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// 初始化（尽量手动调用，避免懒加载包含的MonoBehaviour自动绑定出错）
    /// </summary>
    public void Init()
    {
        // Guards against a second manual Init repeating the GameObject creation and OnInit.
        if (!_IsSingletonInit)
        {
            _IsSingletonInit = true;
            string uniqueName = string.Format("[{0}]", typeof(T).Name);
            GameObject go = new GameObject(uniqueName);
            base.Bind(go);

            OnInit();
        }
    }

    /// <summary>
    /// Hides BaseMono.Bind with new, so it only blocks calls made through a MonoSingleton-typed
    /// reference; base.Bind in Init still reaches the real binding.
    /// </summary>
    public new void Bind(GameObject go)
    {
        Debug.LogError(string.Format("{0}.Bind() : MonoSingleton can't Bind gameObject manually!", typeof(T).Name));
    }

    public new void DeBind()
    {
        Debug.LogError(string.Format("{0}.Bind() : MonoSingleton can't DeBind manually!", typeof(T).Name));
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        _instance = null;
    }

    protected virtual void OnInit()
    {
    }
}
}
