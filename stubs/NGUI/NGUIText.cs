// Stand-in for the NGUI toolkit: NGUIText, colour tags and text layout (fixed-width glyph metrics, no font rendering).
using System.Text;
using UnityEngine;

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    /// <summary>The value of one hexadecimal digit; anything else counts as F, as in NGUI.</summary>
    public static int HexToDecimal(char ch)
    {
        if (ch >= '0' && ch <= '9') return ch - '0';
        if (ch >= 'a' && ch <= 'f') return ch - 'a' + 10;
        if (ch >= 'A' && ch <= 'F') return ch - 'A' + 10;
        return 0xF;
    }

    public static Color ParseColor(string text, int offset = 0) { return ParseColor24(text, offset); }

    /// <summary>"RRGGBB" at the offset, alpha 1.</summary>
    public static Color ParseColor24(string text, int offset = 0)
    {
        int r = (HexToDecimal(text[offset]) << 4) | HexToDecimal(text[offset + 1]);
        int g = (HexToDecimal(text[offset + 2]) << 4) | HexToDecimal(text[offset + 3]);
        int b = (HexToDecimal(text[offset + 4]) << 4) | HexToDecimal(text[offset + 5]);
        const float f = 1f / 255f;
        return new Color(f * r, f * g, f * b);
    }

    /// <summary>"RRGGBBAA" at the offset.</summary>
    public static Color ParseColor32(string text, int offset = 0)
    {
        int r = (HexToDecimal(text[offset]) << 4) | HexToDecimal(text[offset + 1]);
        int g = (HexToDecimal(text[offset + 2]) << 4) | HexToDecimal(text[offset + 3]);
        int b = (HexToDecimal(text[offset + 4]) << 4) | HexToDecimal(text[offset + 5]);
        int a = (HexToDecimal(text[offset + 6]) << 4) | HexToDecimal(text[offset + 7]);
        const float f = 1f / 255f;
        return new Color(f * r, f * g, f * b, f * a);
    }

    static bool IsHex(char c) { return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F'); }

    /// <summary>The length of the NGUI markup tag starting at index ([rrggbb], [rrggbbaa], [-], [b], [/b], [url=...], ...), or 0.</summary>
    public static int SymbolLength(string text, int index)
    {
        if (index >= text.Length || text[index] != '[') return 0;
        int close = text.IndexOf(']', index);
        if (close < 0) return 0;
        string tag = text.Substring(index + 1, close - index - 1);
        switch (tag)
        {
            case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
            case "c": case "/c": case "sub": case "/sub": case "sup": case "/sup": case "/url":
                return tag.Length + 2;
        }
        if (tag.StartsWith("url=")) return tag.Length + 2;
        if (tag.Length == 6 || tag.Length == 8)
        {
            for (int i = 0; i < tag.Length; ++i) if (!IsHex(tag[i])) return 0;
            return tag.Length + 2;
        }
        return 0;
    }

    /// <summary>Glyph advance: half the font size for narrow scripts, the whole size for wide (CJK, Hangul) ones.</summary>
    public static float GlyphWidth(char ch, int fontSize)
    {
        return ch >= '\u1100' && !(ch >= '\uFF61' && ch <= '\uFFDC') ? fontSize : fontSize * 0.5f;
    }

    /// <summary>Width of one line, tags not counted.</summary>
    public static float LineWidth(string line, int fontSize, int spacingX)
    {
        float w = 0f;
        for (int i = 0; i < line.Length; )
        {
            int n = SymbolLength(line, i);
            if (n > 0) { i += n; continue; }
            w += GlyphWidth(line[i++], fontSize) + spacingX;
        }
        return w;
    }

    /// <summary>
    /// Breaks the text into lines no wider than maxWidth (0: no limit), at the last space when there is one,
    /// and stops after maxLines lines (0: no limit). Returns false when text had to be cut.
    /// </summary>
    public static bool WrapText(string text, int fontSize, int spacingX, float maxWidth, int maxLines, out string final, out int lines, out float widest)
    {
        StringBuilder sb = new StringBuilder(text.Length + 8);
        StringBuilder line = new StringBuilder();
        lines = 0; widest = 0f;
        bool fits = true;
        string[] paragraphs = text.Split('\n');
        for (int p = 0; p < paragraphs.Length && fits; ++p)
        {
            string para = paragraphs[p];
            line.Length = 0;
            float w = 0f;
            int lastSpace = -1;
            float widthAtSpace = 0f;
            for (int i = 0; i < para.Length; )
            {
                int n = SymbolLength(para, i);
                if (n > 0) { line.Append(para, i, n); i += n; continue; }
                char ch = para[i];
                float gw = GlyphWidth(ch, fontSize) + spacingX;
                if (maxWidth > 0f && w + gw > maxWidth && line.Length > 0 && ch != ' ')
                {
                    string rest;
                    if (lastSpace >= 0)
                    {
                        rest = line.ToString(lastSpace + 1, line.Length - lastSpace - 1);
                        line.Length = lastSpace;
                        w = widthAtSpace;
                    }
                    else rest = "";
                    if (!EmitLine(sb, line.ToString(), w, maxLines, ref lines, ref widest)) { fits = false; break; }
                    line.Length = 0;
                    line.Append(rest);
                    w = LineWidth(rest, fontSize, spacingX);
                    lastSpace = -1;
                }
                if (ch == ' ') { lastSpace = line.Length; widthAtSpace = w; }
                line.Append(ch);
                w += gw;
                ++i;
            }
            if (fits && !EmitLine(sb, line.ToString(), w, maxLines, ref lines, ref widest)) fits = false;
        }
        final = sb.ToString();
        return fits;
    }

    static bool EmitLine(StringBuilder sb, string line, float w, int maxLines, ref int lines, ref float widest)
    {
        if (maxLines > 0 && lines >= maxLines) return false;
        if (lines > 0) sb.Append('\n');
        sb.Append(line);
        ++lines;
        if (w > widest) widest = w;
        return true;
    }
}
