namespace Game.UI
{
    /// <summary>
    /// 连击特效类型
    /// </summary>
    public enum ComboEffType
    {
        /// <summary> 连击 </summary>
        Combo,
        /// <summary> 连续连击 </summary>
        SequenceCombo,
    }
}
