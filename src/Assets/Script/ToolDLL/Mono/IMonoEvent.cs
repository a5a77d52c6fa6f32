/*
 * Declares application focus, pause and quit callbacks, with their status flags.
 */
namespace Game.Mono
{
    /// <summary>
    /// 应用程序事件
    /// </summary>
    public interface IMonoEvent
    {
        void OnApplicationFocus(bool focusStatus);
        void OnApplicationPause(bool pauseStatus);
        void OnApplicationQuit();
    }
}
