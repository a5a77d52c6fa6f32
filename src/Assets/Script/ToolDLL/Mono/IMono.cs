/*
 * Lists the per-object lifecycle callbacks, plus the application events inherited from IMonoEvent.
 */
namespace Game.Mono
{
    /// <summary>
    /// MonoBehaviour的生命周期事件（由MonoDispatcher代理调用）
    /// </summary>
    public interface IMono : IMonoEvent
    {
        void Awake();
        void Start();
        void Update();
        void LateUpdate();
        void OnEnable();
        void OnDisable();
        void OnDestroy();
    }
}
