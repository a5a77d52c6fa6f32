/// <summary>
/// 游戏回合的一些信息
/// </summary>
public class GameRoundInfo : PVPBase
{
    /// <summary>
    /// 本局出杆个数
    /// </summary>
    public int CueNumber { get; set; }

    /// <summary>
    /// 第几局
    /// </summary>
    public int Round { get; set; }
}
