namespace Game
{
    /// <summary>
    /// 球的颜色（和 BallType.BallID_To_BallType 的结果比较）
    /// </summary>
    public static class BallColor
    {
        /// <summary> 白球 </summary>
        public const int White = 0;
    }
}
