using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏运行中的一些状态信息
/// </summary>
public class GameRuntimeInfo
{
    public List<BallController> bc;//外部获取后切换不干扰控制模块
    public Transform CueTransform;
}
