/*
 * Carries the player set and the player whose turn it is into the round, pot and end info objects
 * that derive from it. SetPVPBase fills both fields in one call.
 */
using System.Collections.Generic;

/// <summary>
/// 对战数据的基类（回合、进球、结算信息都带上双方玩家的快照）
/// 单人模式下为空
/// </summary>
public class PVPBase
{
    /// <summary>
    /// 所有玩家（快照）
    /// </summary>
    public Dictionary<int, CuePlayer> Players { get; set; }

    /// <summary>
    /// 当前出杆的玩家（快照）
    /// </summary>
    public CuePlayer CurrentPlayer { get; set; }

    /// <summary>
    /// The dictionary is stored as given, and currentId is looked up in it. A null dictionary or an
    /// id not present leaves CurrentPlayer null.
    /// </summary>
    public void SetPVPBase(Dictionary<int, CuePlayer> players, int currentId)
    {
        Players = players;
        CuePlayer current = null;
        if (players != null)
        {
            players.TryGetValue(currentId, out current);
        }
        CurrentPlayer = current;
    }
}
