// Stand-in for NGUI's NGUIText: colour-code helpers, symbol parsing and a fixed-metric text layout
// (narrow characters are half the font size wide, CJK and other wide characters the full size).
using System.Text;
using UnityEngine;

public static class NGUIText
{
    public static int fontSize = 16;
    public static float rectWidth = 1000000f;
    public static float rectHeight = 1000000f;
    public static float spacingX;
    public static float spacingY;
    public static int maxLines;
    public static bool encoding = true;

    // ---- colours ----

    public static string EncodeColor32(Color c)
    {
        Color32 c32 = c;
        return c32.r.ToString("X2") + c32.g.ToString("X2") + c32.b.ToString("X2") + c32.a.ToString("X2");
    }

    public static int HexToDecimal(char ch)
    {
        if (ch >= '0' && ch <= '9') return ch - '0';
        if (ch >= 'a' && ch <= 'f') return ch - 'a' + 10;
        if (ch >= 'A' && ch <= 'F') return ch - 'A' + 10;
        return 0xF;
    }

    static bool IsHex(char ch) { return (ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F'); }

    static float Byte(string text, int i) { return ((HexToDecimal(text[i]) << 4) | HexToDecimal(text[i + 1])) / 255f; }

    public static Color ParseColor24(string text, int offset)
    {
        // Null or too short text gives white in this stub; NGUI's ParseColor24 indexes the
        // characters directly and throws.
        if (text == null || text.Length < offset + 6) return Color.white;
        return new Color(Byte(text, offset), Byte(text, offset + 2), Byte(text, offset + 4), 1f);
    }

    public static Color ParseColor32(string text, int offset)
    {
        // Same guard as ParseColor24; NGUI's ParseColor32 has none and throws on short text.
        if (text == null || text.Length < offset + 8) return Color.white;
        return new Color(Byte(text, offset), Byte(text, offset + 2), Byte(text, offset + 4), Byte(text, offset + 6));
    }

    // ---- symbols: [rrggbb], [rrggbbaa], [aa], [-], [b] [i] [u] [s] [c] [sub] [sup] and their closings, [url=..] [/url] ----

    static readonly string[] sTags = { "-", "b", "i", "u", "s", "c", "sub", "sup", "/b", "/i", "/u", "/s", "/c", "/sub", "/sup", "/url" };

    public static bool ParseSymbol(string text, ref int index)
    {
        if (text == null || index >= text.Length || text[index] != '[') return false;
        int close = text.IndexOf(']', index + 1);
        if (close < 0) return false;
        string inner = text.Substring(index + 1, close - index - 1);
        bool ok = false;
        foreach (string t in sTags) if (string.Compare(inner, t, true) == 0) { ok = true; break; }
        if (!ok && inner.StartsWith("url=")) ok = true;
        if (!ok && (inner.Length == 2 || inner.Length == 6 || inner.Length == 8))
        {
            ok = true;
            foreach (char ch in inner) if (!IsHex(ch)) { ok = false; break; }
        }
        if (ok) index = close + 1;
        return ok;
    }

    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        var sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length;)
        {
            if (encoding && ParseSymbol(text, ref i)) continue;
            sb.Append(text[i++]);
        }
        return sb.ToString();
    }

    // ---- metrics ----

    public static bool IsWide(char ch)
    {
        return ch >= 0x1100 && (ch <= 0x115F || (ch >= 0x2E80 && ch <= 0xA4CF) || (ch >= 0xAC00 && ch <= 0xD7A3) ||
            (ch >= 0xF900 && ch <= 0xFAFF) || (ch >= 0xFE30 && ch <= 0xFE4F) || (ch >= 0xFF00 && ch <= 0xFF60) || (ch >= 0xFFE0 && ch <= 0xFFE6));
    }

    /// <summary>
    /// prev is ignored here, so no kerning is applied; NGUI adds bitmap-font kerning against the
    /// previous character.
    /// </summary>
    public static float GetGlyphWidth(int ch, int prev)
    {
        if (ch == '\n' || ch == '\r') return 0f;
        return IsWide((char)ch) ? fontSize : fontSize * 0.5f;
    }

    static float LineWidth(string line)
    {
        float w = 0f;
        int count = 0;
        for (int i = 0; i < line.Length;)
        {
            if (encoding && ParseSymbol(line, ref i)) continue;
            w += GetGlyphWidth(line[i], 0);
            count++;
            i++;
        }
        if (count > 1) w += spacingX * (count - 1);
        return w;
    }

    public static Vector2 CalculatePrintedSize(string text)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        string[] lines = text.Replace("\r", "").Split('\n');
        float w = 0f;
        foreach (string l in lines) w = Mathf.Max(w, LineWidth(l));
        return new Vector2(w, lines.Length * fontSize + (lines.Length - 1) * spacingY);
    }

    // Breaks `text` into lines no wider than rectWidth and keeps as many lines as rectHeight / maxLines allow.
    // Returns false when some of the text did not fit.
    public static bool WrapText(string text, out string finalText, bool keepCharCount = false)
    {
        finalText = "";
        if (string.IsNullOrEmpty(text)) return true;
        int lineLimit = maxLines > 0 ? maxLines : int.MaxValue;
        int byHeight = Mathf.FloorToInt((rectHeight + spacingY) / Mathf.Max(1f, fontSize + spacingY) + 0.0001f);
        lineLimit = Mathf.Max(1, Mathf.Min(lineLimit, byHeight));

        var sb = new StringBuilder();
        int lineCount = 1;
        float x = 0f;
        int glyphsInLine = 0;
        int lastSpace = -1;            // index in sb of the last space of the current line
        int lineStart = 0;
        int i = 0;
        while (i < text.Length)
        {
            int symStart = i;
            if (encoding && ParseSymbol(text, ref i)) { sb.Append(text, symStart, i - symStart); continue; }
            char ch = text[i];
            if (ch == '\n')
            {
                if (lineCount >= lineLimit) { finalText = sb.ToString(); return false; }
                sb.Append('\n'); lineCount++; x = 0f; glyphsInLine = 0; lastSpace = -1; lineStart = sb.Length; i++;
                continue;
            }
            float gw = GetGlyphWidth(ch, 0) + (glyphsInLine > 0 ? spacingX : 0f);
            if (glyphsInLine > 0 && x + gw > rectWidth + 0.001f)
            {
                if (lineCount >= lineLimit) { finalText = sb.ToString(); return false; }
                if (ch == ' ')
                {
                    sb.Append('\n'); i++;
                    lineCount++; x = 0f; glyphsInLine = 0; lastSpace = -1; lineStart = sb.Length;
                    continue;
                }
                if (lastSpace >= 0 && !IsWide(ch))
                {
                    // word wrap: break at the last space
                    sb[lastSpace] = '\n';
                    lineStart = lastSpace + 1;
                    string rest = sb.ToString(lineStart, sb.Length - lineStart);
                    x = LineWidth(rest);
                    glyphsInLine = StripSymbols(rest).Length;
                    lastSpace = -1;
                    lineCount++;
                    continue;
                }
                sb.Append('\n'); lineCount++; x = 0f; glyphsInLine = 0; lastSpace = -1; lineStart = sb.Length;
                continue;
            }
            if (ch == ' ') lastSpace = sb.Length;
            sb.Append(ch);
            x += gw;
            glyphsInLine++;
            i++;
        }
        finalText = sb.ToString();
        return true;
    }
}
