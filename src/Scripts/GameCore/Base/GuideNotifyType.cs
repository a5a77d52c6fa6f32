namespace Game
{
    /// <summary>
    /// 引导通知类型
    /// </summary>
    public enum GuideNotifyType
    {
        /// <summary> 松开球杆（出杆） </summary>
        BallArmRelease,
        /// <summary> 点击按钮 </summary>
        ButtonClick,
        /// <summary> 消息 </summary>
        Message,
    }
}
