namespace Game.UI
{
    /// <summary>
    /// 瞄准线样式
    /// </summary>
    public enum BallAimStyle
    {
        /// <summary> 正常（白色） </summary>
        Normal,
        /// <summary> 警告：瞄准了不能打的球（红色） </summary>
        Warning,
    }
}
