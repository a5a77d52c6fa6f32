using Game;
using UnityEngine;

/// <summary>
/// 对战模式的数据
/// </summary>
public class CuePVPData
{
    public CuePVPData(int timeOwner)
    {
        TimeOwner = timeOwner;
    }

    /// <summary>
    /// 游戏模式
    /// </summary>
    public GameMode Mode;

    /// <summary>
    /// 玩家集
    /// </summary>
    public CuePlayerDict CuePlayers;

    /// <summary>
    /// 当前玩家id（1或2）
    /// </summary>
    public int CurrentID;

    /// <summary>
    /// 当前玩家
    /// </summary>
    public CuePlayer CurrentPlayer;

    /// <summary>
    /// 本回合球是否碰到墙：球号 -> 0/1
    /// </summary>
    public IntIntDict BallHitWall;

    /// <summary>
    /// 本回合碰到墙的球的个数
    /// </summary>
    public int BallHitWallCount;

    /// <summary>
    /// 本回合的提示
    /// </summary>
    public string Tip = string.Empty;

    /// <summary>
    /// 是否可以摆放母球（自由球）
    /// </summary>
    public bool MoveBall;

    /// <summary>
    /// 每回合的出杆时间（秒）
    /// </summary>
    public int TimeOwner;

    /// <summary>
    /// 不足一秒的计时
    /// </summary>
    public float CountTimeOwner;

    /// <summary>
    /// 本回合已用的秒数
    /// </summary>
    public int CountTimeSecond;

    /// <summary>
    /// 本回合是否超时
    /// </summary>
    public bool IsTimeOut;

    /// <summary>
    /// 回合开始时母球的位置
    /// </summary>
    public Vector3 MainBallLastPos;

    /// <summary>
    /// 本回合母球是否碰到了球
    /// </summary>
    public bool IsballHitBall;

    /// <summary>
    /// 球型是否已经确定
    /// </summary>
    public bool EnsureBallGroup;

    /// <summary>
    /// 本回合是否犯规
    /// </summary>
    public bool IsFoul;

    /// <summary>
    /// 是否正在拖动母球
    /// </summary>
    public bool TouchMainBall;
}
