/*
 * Contract for a window's enter and exit animations, each given an onComplete callback.
 */
namespace Game.UI
{
    /// <summary>
    /// 窗口的进入、退出动画
    /// </summary>
    public interface IWindowAnimation
    {
        void EnterAnimation(System.Action onComplete);
        void ExitAnimation(System.Action onComplete);
    }
}
