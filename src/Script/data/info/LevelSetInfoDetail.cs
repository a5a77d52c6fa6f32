/*
 * One parsed level row; the three hole lists hold boxed int ids and stay null when their column is
 * absent.
 */
using System.Collections;

/// <summary>
///  关卡设置表的一行
/// </summary>
public class LevelSetInfoDetail
{
    public int LevelID;
    public int LevelType;           //0: 计次模式(杆数)  1: 限时模式
    public int LevelCueMax;         //杆数
    public int LevelTimeMax;        //时间(秒)
    public int LevelStar1Point;
    public int LevelStar2Point;
    public int LevelStar3Point;
    public ArrayList mLevelAddHole;     //每回合的双倍金洞Id, -1为无
    public ArrayList mLevelDeathHole;
    public ArrayList mLevelFrozenHole;
}
