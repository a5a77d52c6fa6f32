/*
 * Copies the detector's stored touch positions into a TouchInfo, returning false with a default
 * TouchInfo when no touch is active.
 */
namespace Game
{
    public partial class TouchDetector
    {
        /// <summary>
        /// 当前触摸的信息（正在触摸时返回true）
        /// </summary>
        private bool GetTouchInfo(out TouchInfo info)
        {
            info = new TouchInfo();
            if (!this.m_HasTouched)
                return false;

            info.currentPoint = this.m_CurrentPos;
            info.previousPoint = this.m_PreviousPos;
            info.isFirstPoint = this.m_IsFirstPos;
            // This is an exact comparison, so any change in position at all counts as a move.
            info.isMoved = this.m_CurrentPos != this.m_PreviousPos;
            return true;
        }
    }
}
