using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 进球的信息
/// </summary>
public class BallInHoleInfo : PVPBase
{
    /// <summary>
    /// 台面上剩下的球
    /// </summary>
    public List<BallController> ballControllers { get; set; }

    /// <summary>
    /// 进洞的球
    /// </summary>
    public int BallId { get; set; }

    /// <summary>
    /// 球洞
    /// </summary>
    public int HoleId { get; set; }

    /// <summary>
    /// 第几回合
    /// </summary>
    public int Round { get; set; }

    public LevelSetInfoDetail levelSetInfoDetail { get; set; }

    /// <summary>
    /// 总分
    /// </summary>
    public int Score { get; set; }

    /// <summary>
    /// 本球得分
    /// </summary>
    public int Cur_Score { get; set; }

    /// <summary>
    /// 星级 0-3
    /// </summary>
    public int Start { get; set; }

    /// <summary>
    /// 进球位置（世界坐标）
    /// </summary>
    public Vector3 holleWorldPos { get; set; }
}
