/*
 * Wraps a Dictionary<int, CuePlayer>. A lookup by an id that is absent returns null instead of
 * throwing, and Target hands back the very dictionary passed to the constructor.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家字典：玩家id(1,2) -> 玩家
/// </summary>
public class CuePlayerDict
{
    private Dictionary<int, CuePlayer> target;

    public CuePlayerDict(Dictionary<int, CuePlayer> target)
    {
        this.target = target;
    }

    public CuePlayer this[int id]
    {
        get
        {
            CuePlayer player;
            target.TryGetValue(id, out player);
            return player;
        }
    }

    /// <summary>
    /// 内部字典
    /// </summary>
    public Dictionary<int, CuePlayer> Target
    {
        get
        {
            return target;
        }
    }
}
