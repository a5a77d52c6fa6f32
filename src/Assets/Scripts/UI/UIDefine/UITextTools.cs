/*
 * Wraps text in NGUI inline markup so a UILabel shows it bold, italic, underlined, struck through,
 * subscript, superscript or coloured. AddSymbols applies several wrappers in argument order. Each
 * wrapper encloses the previous result, so the first style ends up innermost and the last
 * outermost.
 */
using UnityEngine;

namespace Game.UI
{
    /// <summary> 用于UILabel及派生类的作用于单个文本的样式字符 </summary>
    public static class UITextTools
    {
        /// <summary> 作用于单个文本的样式 </summary>
        public enum TextStyle
        {
            /// <summary> 无额外效果：仅显示颜色 </summary>
            None,

            /// <summary> 粗体 </summary>
            b,

            /// <summary> 斜体 </summary>
            i,

            /// <summary> 下划线 </summary>
            u,

            /// <summary> 删除线 </summary>
            s,

            /// <summary> 下标 </summary>
            sub,

            /// <summary> 上标 </summary>
            sup,

            /// <summary> 颜色【暂无效果】 </summary>
            color,
        }


        /// <summary> 给指定文本添加指定样式 </summary>
        public static string AddStyleSymbol(string text, TextStyle style)
        {
            // None and color reach the default branch and return the text unchanged. Colour is
            // applied only by passing a Color value, never by the enum member.
            switch (style)
            {
                case TextStyle.b:
                    text = string.Format("[b]{0}[/b]", text);
                    break;
                case TextStyle.i:
                    text = string.Format("[i]{0}[/i]", text);
                    break;
                case TextStyle.u:
                    text = string.Format("[u]{0}[/u]", text);
                    break;
                case TextStyle.s:
                    text = string.Format("[s]{0}[/s]", text);
                    break;
                case TextStyle.sub:
                    text = string.Format("[sub]{0}[/sub]", text);
                    break;
                case TextStyle.sup:
                    text = string.Format("[sup]{0}[/sup]", text);
                    break;
                default:
                    break;
            }
            return text;
        }

        /// <summary> 给指定文本添加指定颜色 </summary>
        public static string AddColorSymbol(this string text, Color color)
        {
            // The encoded colour becomes an opening tag, and "[-]" ends it so following text
            // returns to the previous colour.
            string string_color = NGUIText.EncodeColor32(color);
            return string.Format("[{0}]{1}[-]", string_color, text);
        }

        /// <summary> 同时添加多个样式。格式简述："text", TextStyle.b, TextStyle.i, TextStyle.color, Color.red, TextStyle.s, TextStyle.u; </summary>
        public static string AddSymbols(string text, params object[] styles)
        {
            // A null or empty styles array returns the text untouched.
            if(styles != null && styles.Length > 0)
            {
                // Example: AddSymbols("hi", TextStyle.b, Color.red) first yields "[b]hi[/b]", then
                // wraps that in a red colour tag. Arguments that are neither TextStyle nor Color
                // are skipped silently.
                foreach (object style in styles)
                {
                    if(style is TextStyle)
                    {
                        text = AddStyleSymbol(text, (TextStyle)style);
                    }
                    else if(style is Color)
                    {
                        text = AddColorSymbol(text, (Color)style);
                    }
                }
            }
            return text;
        }

    }
}
