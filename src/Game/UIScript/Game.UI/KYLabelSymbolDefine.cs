using System.Collections.Generic;

namespace Game.UI.Define
{
    /// <summary>
    /// 图文混排文本中的自定义符号
    /// </summary>
    public static class KYLabelSymbolDefine
    {
        /// <summary>
        /// 颜色符号：文本解析前把 key 替换成 NGUI 的颜色符号 value（用 [-] 结束颜色）
        /// </summary>
        public static readonly Dictionary<string, string> text_color_symbol_map = new Dictionary<string, string>()
        {
            { "[white]", "[ffffff]" },
            { "[black]", "[000000]" },
            { "[red]", "[ff0000]" },
            { "[green]", "[00ff00]" },
            { "[blue]", "[0000ff]" },
            { "[yellow]", "[ffff00]" },
            { "[orange]", "[ff8000]" },
            { "[purple]", "[a020f0]" },
            { "[gray]", "[808080]" },
        };
    }
}
