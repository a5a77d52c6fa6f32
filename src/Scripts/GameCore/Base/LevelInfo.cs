/*
 * Serializable level setup: an id, its balls and four level-wide targets, with Clone giving an
 * independent copy.
 */
using System;

namespace Game
{
    [Serializable]
    public class LevelInfo
    {
        public int id;
        public BallInfo[] balls;
        public int CueRound;//总关卡回合数
        public int Cuetime;//总关卡时间
        public int CueNumber;//总关卡进球达标数
        public int CueScore;//总关卡分数
        /// <summary>
        /// Each BallInfo is copied through its own Clone, so changes to the copy's balls leave this
        /// level untouched; a null balls array stays null, and a null element throws
        /// NullReferenceException.
        /// </summary>
        public LevelInfo Clone()
        {
            LevelInfo info = new LevelInfo();
            info.id = id;
            if (balls != null)
            {
                info.balls = new BallInfo[balls.Length];
                for (int i = 0; i < balls.Length; i++)
                {
                    info.balls[i] = balls[i].Clone();
                }
            }
            info.CueRound = CueRound;
            info.Cuetime = Cuetime;
            info.CueNumber = CueNumber;
            info.CueScore = CueScore;
            return info;
        }
    }
}
