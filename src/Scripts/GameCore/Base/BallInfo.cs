/*
 * Serializable level data for one ball: id, type code and table-local XZ position; Clone returns a
 * new instance with the same four fields.
 */
using System;

namespace Game
{
    /// <summary>
    /// 关卡里的一个球
    /// </summary>
    [Serializable]
    public class BallInfo
    {
        public int ballId;      //0-15, 0为白球
        public int ballType;    //0: 白球  1: 全色球(目标球)  2: 黑8  -1: 花色球
        public float posX;      //球桌本地坐标
        public float posZ;
        public BallInfo Clone()
        {
            BallInfo info = new BallInfo();
            info.ballId = ballId;
            info.ballType = ballType;
            info.posX = posX;
            info.posZ = posZ;
            return info;
        }
    }
}
