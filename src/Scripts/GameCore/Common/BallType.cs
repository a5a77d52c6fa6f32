namespace Game
{
    /// <summary>
    /// 球的类型（由球号决定）
    /// 0 白球，1 纯色目标球(1-7)，2 黑八，-1 其它球(9-15)
    /// </summary>
    public static class BallType
    {
        /// <summary> 白球（母球） </summary>
        public const int WHITE_BALL = 0;
        /// <summary> 纯白色球（引导线的起点） </summary>
        public const int BallType_Solid = 0;
        /// <summary> 普通球（不计分的花色球） </summary>
        public const int NORMAL_BALL = -1;

        /// <summary>
        /// Maps a ball number to a type: 0 gives 0, 1 to 7 give 1, 8 gives 2, and any other id,
        /// including negatives, gives -1.
        /// </summary>
        public static int BallID_To_BallType(int id)
        {
            if (id == 0)
            {
                return WHITE_BALL;
            }
            if (id >= 1 && id <= 7)
            {
                return 1;
            }
            if (id == 8)
            {
                return 2;
            }
            return NORMAL_BALL;
        }
    }
}
