/*
 * Wraps a Dictionary<int, int>. The indexer reads 0 for an absent key and adds or replaces on
 * write, and Target returns the dictionary passed in, so both views share the same entries.
 */
using System.Collections.Generic;

/// <summary>
/// int -> int 字典（本回合球是否碰到墙：球号 -> 0/1）
/// </summary>
public class IntIntDict
{
    private Dictionary<int, int> target;

    public IntIntDict(Dictionary<int, int> target)
    {
        this.target = target;
    }

    public int this[int key]
    {
        get
        {
            int value;
            target.TryGetValue(key, out value);
            return value;
        }
        set
        {
            target[key] = value;
        }
    }

    /// <summary>
    /// 内部字典
    /// </summary>
    public Dictionary<int, int> Target
    {
        get
        {
            return target;
        }
    }
}
