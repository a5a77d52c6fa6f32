namespace Game
{
    /// <summary>
    /// 游戏模式
    /// </summary>
    public enum GameMode
    {
        /// <summary> 单人闯关 </summary>
        PlayAlone,
        /// <summary> 和电脑对战 </summary>
        PlayWithAI,
        /// <summary> 和好友（同一设备）对战 </summary>
        PlayWithPlayer,
        /// <summary> 网络对战 </summary>
        PlayWithNetPlayer,
        /// <summary> 新手引导对局 </summary>
        PlayForGuid,
    }
}
