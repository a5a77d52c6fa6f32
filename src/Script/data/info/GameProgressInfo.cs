/*
 * Plain data record of a player's level in progress: level id, cue round, time, number and score,
 * with the balls as a list.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;

/// <summary>
///  玩家游戏进度
/// </summary>
public class GameProgressInfo
{
    public int LevelId
    {
        get;
        set;
    }
    public int CueRound
    {
        get;
        set;
    }
    public int Cuetime
    {
        get;
        set;
    }
    public int CueNumber
    {
        get;
        set;
    }
    public int CueScore
    {
        get;
        set;
    }
    public List<BallInfo> balls;

    
}
