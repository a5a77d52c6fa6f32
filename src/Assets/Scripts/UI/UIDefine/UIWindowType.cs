/*
 * Window layers in rising order; from Normal upward the values are 200 apart.
 */
namespace Game.UI
{
    /// <summary>
    /// 界面类型（数值为该类界面的基础深度）
    /// </summary>
    public enum UIWindowType
    {
        Bottom = 10,
        Normal = 100,
        Fixed = 300,
        Popup = 500,
        Popup2 = 700,
        Top = 900,
        Top2 = 1100,
    }
}
