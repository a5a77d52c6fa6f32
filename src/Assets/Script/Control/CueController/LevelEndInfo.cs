using System.Collections.Generic;

/// <summary>
/// 游戏结束的信息
/// </summary>
public class LevelEndInfo : PVPBase
{
    /// <summary>
    /// 是否胜利（单人模式）
    /// </summary>
    public bool isWin { get; set; }

    /// <summary>
    /// 结算时的额外得分（剩余杆数或剩余时间换算）
    /// </summary>
    public int Cur_Score { get; set; }

    /// <summary>
    /// 总分
    /// </summary>
    public int Score { get; set; }

    /// <summary>
    /// 星级 0-3
    /// </summary>
    public int Start { get; set; }

    /// <summary>
    /// 关卡id
    /// </summary>
    public int LevelId { get; set; }

    public LevelSetInfoDetail levelSetInfoDetail { get; set; }

    /// <summary>
    /// 剩余杆数
    /// </summary>
    public int Left_Cue { get; set; }

    /// <summary>
    /// 剩余时间（秒）
    /// </summary>
    public int Left_Time { get; set; }

    /// <summary>
    /// 台面上剩下的球
    /// </summary>
    public List<BallController> ballControllers { get; set; }
}
