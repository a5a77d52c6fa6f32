namespace Game.UI
{
    /// <summary>
    /// 飞星特效类型
    /// </summary>
    public enum StarEffType
    {
        Big,
        Small,
    }
}
