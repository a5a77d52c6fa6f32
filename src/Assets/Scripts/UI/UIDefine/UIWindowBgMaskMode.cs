namespace Game.UI
{
    /// <summary>
    /// 半透明遮罩模式
    /// </summary>
    public enum UIWindowBgMaskMode
    {
        /// <summary> 无背景 </summary>
        None,
        /// <summary> 透明背景（只挡住点击） </summary>
        Normal,
        /// <summary> 黑色半透明背景 </summary>
        Black,
    }
}
