using System;

/// <summary>
///  关卡通关记录
/// </summary>
[Serializable]
public class PlayerPassInfo
{
    public int PassLvID;    //关卡Id
    /// <summary>
    /// Star count earned on the level, 0 to 3, the range CalculateStarCount returns.
    /// </summary>
    public int PassLvStar;  //星数 0-3
}
