/*
 * Measures and splits NGUI-marked text without counting the markup as visible characters.
 * ParseSymbol recognises one bracketed tag at a given position, and the other methods use it to
 * skip tags. WrapText measures the first line with the label's NGUIText settings and inserts a
 * cut-off character where that line first overflows. GetCutoffSymbols reports which tags are still
 * open at the end of a piece of text, and AddSymbolsStarting can put those tags in front of the
 * next piece. GetNextCharacter steps through text one visible character at a time, taking along
 * the tags that come before it.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Game.UI.Util
{
    /// <summary>
    /// 图文混排用的文本工具：按 UILabel 宽度截断首行、处理 NGUI 符号（[RRGGBB] [-] [b] [/b] 等）
    /// </summary>
    public static class KYTextUtil
    {
        /// <summary>
        /// NGUI 符号信息
        /// </summary>
        public class NGUISymbolInfo
        {
            public enum SymbolType
            {
                Color = 0,      // [RRGGBB] [RRGGBBAA] / [-]
                Alpha = 1,      // [AA]
                Bold = 2,       // [b] / [/b]
                Italic = 3,     // [i] / [/i]
                Underline = 4,  // [u] / [/u]
                Strike = 5,     // [s] / [/s]
                Sub = 6,        // [sub] / [/sub]
                Sup = 7,        // [sup] / [/sup]
                IgnoreColor = 8,// [c] / [/c]
                Url = 9,        // [url=xxx] / [/url]
            }

            /// <summary>
            /// Holds the whole tag including its brackets, such as "[b]" or "[ff0000]", so it can
            /// be written back into text as it is.
            /// </summary>
            public string symbol;
            public SymbolType type;
            public bool isEnd;

            public NGUISymbolInfo(string symbol, SymbolType type, bool isEnd)
            {
                this.symbol = symbol;
                this.type = type;
                this.isEnd = isEnd;
            }
        }

        /// <summary>
        /// 按 label 的宽度处理文本：首行超出宽度时，在截断处插入 cutOffSymbol（优先在空格处截断，空格被截断符替代）；
        /// 在超出宽度之前遇到换行符则不插入截断符。其余文本原样保留
        /// </summary>
        public static void WrapText(UILabel label, string text, out string output, char cutOffSymbol)
        {
            // Output starts as the input, so every early return leaves the text unchanged. A null
            // text gives an empty string.
            output = text;
            if (label == null || string.IsNullOrEmpty(text))
            {
                if (output == null)
                    output = string.Empty;
                return;
            }

            float maxWidth = label.width;
            // Copies this label's font, size and spacing into NGUIText, which CalculatePrintedSize
            // below uses for its measurements.
            label.UpdateNGUIText();

            // Collects only visible characters, so the measured width never includes markup.
            StringBuilder lineVisible = new StringBuilder();
            int visibleCount = 0;
            int lastSpaceIndex = -1;
            int index = 0;
            while (index < text.Length)
            {
                int symbolLength;
                NGUISymbolInfo symbol;
                if (ParseSymbol(text, index, out symbolLength, out symbol))
                {
                    index += symbolLength;
                    continue;
                }

                char c = text[index];
                if (c == '\n')
                {
                    // 换行符先于超宽出现，由调用方按换行处理
                    return;
                }

                // Keeps a surrogate pair together, so a character outside the BMP is measured and
                // cut as one unit.
                int charLength = (char.IsHighSurrogate(c) && index + 1 < text.Length && char.IsLowSurrogate(text[index + 1])) ? 2 : 1;
                lineVisible.Append(text, index, charLength);
                // Measures the whole visible prefix, not just the new character, so spacing
                // between characters is counted.
                float lineWidth = NGUIText.CalculatePrintedSize(lineVisible.ToString()).x;
                if (lineWidth > maxWidth + 0.01f)
                {
                    int cutIndex;
                    int skipLength;
                    // lastSpaceIndex is a position in the full text, so any tags before that space
                    // stay in the first part.
                    if (lastSpaceIndex > 0)
                    {
                        // 在最后一个空格处截断，去掉该空格
                        cutIndex = lastSpaceIndex;
                        skipLength = 1;
                    }
                    else if (visibleCount == 0)
                    {
                        // 一个字符都放不下时至少保留一个，避免无限换行
                        cutIndex = index + charLength;
                        skipLength = 0;
                    }
                    else
                    {
                        cutIndex = index;
                        skipLength = 0;
                    }

                    // This can only happen when a single character that does not fit is also the
                    // last one, so there is nothing after it to move to a new line.
                    if (cutIndex >= text.Length)
                        return;

                    // For example, if a label fits "ab c" but not "ab cd", the text "ab cde"
                    // overflows at 'd'. The last space, at index 2, is replaced, giving "ab" +
                    // cutOffSymbol + "cde".
                    output = text.Substring(0, cutIndex) + cutOffSymbol + text.Substring(cutIndex + skipLength);
                    return;
                }

                // The overflow is checked before a space is recorded, so a space that itself
                // overflows is cut with the plain rule above. A leading space is never used as a
                // break point.
                if (c == ' ' && visibleCount > 0)
                    lastSpaceIndex = index;
                visibleCount++;
                index += charLength;
            }
        }

        /// <summary>
        /// 文本末尾仍然生效（未被关闭）的 NGUI 符号，按出现顺序返回；没有则返回 null
        /// </summary>
        public static NGUISymbolInfo[] GetCutoffSymbols(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // Holds the tags that are still open, in the order they were opened.
            List<NGUISymbolInfo> openSymbols = new List<NGUISymbolInfo>();
            int index = 0;
            while (index < text.Length)
            {
                int symbolLength;
                NGUISymbolInfo symbol;
                if (ParseSymbol(text, index, out symbolLength, out symbol))
                {
                    // An end tag closes the most recent open tag of its type, so "[-]" undoes only
                    // the newest colour. An end tag with nothing open is ignored.
                    if (symbol.isEnd)
                    {
                        // 关闭最近一个同类型的符号
                        for (int i = openSymbols.Count - 1; i >= 0; i--)
                        {
                            if (openSymbols[i].type == symbol.type)
                            {
                                openSymbols.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // ParseSymbol has no end form for alpha, so only the latest alpha tag is
                        // kept open.
                        if (symbol.type == NGUISymbolInfo.SymbolType.Alpha)
                        {
                            // 透明度只保留最后一个
                            openSymbols.RemoveAll(x => x.type == NGUISymbolInfo.SymbolType.Alpha);
                        }
                        openSymbols.Add(symbol);
                    }
                    index += symbolLength;
                }
                else
                {
                    index++;
                }
            }

            // For example, "[ff0000]a[b]b[-]c" leaves only "[b]" open. When no tags remain open,
            // the result is null rather than an empty array.
            return openSymbols.Count > 0 ? openSymbols.ToArray() : null;
        }

        /// <summary>
        /// 在文本开头加上这些符号
        /// </summary>
        public static string AddSymbolsStarting(string text, NGUISymbolInfo[] symbols)
        {
            if (symbols == null || symbols.Length == 0)
                return text;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < symbols.Length; i++)
            {
                // Null entries and end tags are skipped. For example, "[ff0000]" and "[b]" in
                // front of "xyz" give "[ff0000][b]xyz".
                if (symbols[i] != null && !symbols[i].isEnd)
                    sb.Append(symbols[i].symbol);
            }
            sb.Append(text);
            return sb.ToString();
        }

        /// <summary>
        /// 从 index 开始的下一个“字符”：前面紧跟的 NGUI 符号连同一个可见字符（代理对算一个字符）；
        /// 只剩符号时返回剩余的全部符号；已到末尾返回 null
        /// </summary>
        public static string GetNextCharacter(string text, int index)
        {
            if (string.IsNullOrEmpty(text) || index < 0 || index >= text.Length)
                return null;

            // Tags before the character are included, and tags after it are left for the next
            // call. For example, "[b]x[/b]y" gives "[b]x" from index 0 and "[/b]y" from index 4.
            int end = index;
            while (end < text.Length)
            {
                int symbolLength;
                NGUISymbolInfo symbol;
                if (ParseSymbol(text, end, out symbolLength, out symbol))
                {
                    end += symbolLength;
                    continue;
                }

                char c = text[end];
                if (char.IsHighSurrogate(c) && end + 1 < text.Length && char.IsLowSurrogate(text[end + 1]))
                    end += 2;
                else
                    end += 1;
                break;
            }
            // When only tags remain, the loop runs to the end of the text and returns all of them.
            return text.Substring(index, end - index);
        }

        /// <summary>
        /// 解析 index 处的 NGUI 符号
        /// </summary>
        static bool ParseSymbol(string text, int index, out int length, out NGUISymbolInfo symbol)
        {
            length = 0;
            symbol = null;
            if (text[index] != '[')
                return false;

            // The first ']' after '[' ends the tag, so "[a[b]" has the content "a[b". That matches
            // nothing, and callers then treat the '[' as a visible character.
            int closeIndex = text.IndexOf(']', index + 1);
            if (closeIndex < 0)
                return false;

            string content = text.Substring(index + 1, closeIndex - index - 1);
            string symbolStr = text.Substring(index, closeIndex - index + 1);

            NGUISymbolInfo.SymbolType type;
            bool isEnd;
            if (content == "-")
            {
                type = NGUISymbolInfo.SymbolType.Color;
                isEnd = true;
            }
            else if ((content.Length == 6 || content.Length == 8) && IsHex(content))
            {
                type = NGUISymbolInfo.SymbolType.Color;
                isEnd = false;
            }
            else if (content.Length == 2 && IsHex(content))
            {
                type = NGUISymbolInfo.SymbolType.Alpha;
                isEnd = false;
            }
            else if (content.StartsWith("url=") && content.Length > 4)
            {
                type = NGUISymbolInfo.SymbolType.Url;
                isEnd = false;
            }
            else
            {
                // The names are matched case-sensitively, so "[B]" is not a tag and is counted as
                // visible text.
                isEnd = content.StartsWith("/");
                string name = isEnd ? content.Substring(1) : content;
                switch (name)
                {
                    case "b": type = NGUISymbolInfo.SymbolType.Bold; break;
                    case "i": type = NGUISymbolInfo.SymbolType.Italic; break;
                    case "u": type = NGUISymbolInfo.SymbolType.Underline; break;
                    case "s": type = NGUISymbolInfo.SymbolType.Strike; break;
                    case "sub": type = NGUISymbolInfo.SymbolType.Sub; break;
                    case "sup": type = NGUISymbolInfo.SymbolType.Sup; break;
                    case "c": type = NGUISymbolInfo.SymbolType.IgnoreColor; break;
                    case "url":
                        if (!isEnd)
                            return false;
                        type = NGUISymbolInfo.SymbolType.Url;
                        break;
                    default:
                        return false;
                }
            }

            // The length includes both brackets, so callers can move past the whole tag in one
            // step.
            length = symbolStr.Length;
            symbol = new NGUISymbolInfo(symbolStr, type, isEnd);
            return true;
        }

        static bool IsHex(string str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                // Both upper-case and lower-case hex digits are accepted. An empty string counts
                // as hex, but the callers only pass strings of length 2, 6 or 8.
                bool hex = (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
                if (!hex)
                    return false;
            }
            return true;
        }
    }
}
