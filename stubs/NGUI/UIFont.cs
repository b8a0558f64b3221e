// Stand-in for the NGUI toolkit: UIFont (bitmap font), BMFont and BMGlyph (its glyph table), ByteReader (text lines from bytes).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIFont : MonoBehaviour
{
    [SerializeField] Material mMat;
    [SerializeField] BMFont mFont = new BMFont();

    public BMFont bmFont
    {
        get { return mFont; }
        set { mFont = value; }
    }

    public Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }

    /// <summary>Tells the labels using this font to lay their text out again.</summary>
    public void MarkAsChanged()
    {
        UILabel[] labels = Object.FindObjectsOfType<UILabel>();
        for (int i = 0; i < labels.Length; ++i)
        {
            UILabel lbl = labels[i];
            if (lbl.bitmapFont == this) lbl.MarkAsChanged();
        }
    }
}

[System.Serializable]
public class BMGlyph
{
    public int index;
    public int x;
    public int y;
    public int width;
    public int height;
    public int offsetX;
    public int offsetY;
    public int advance;
    public int channel;
    /// <summary>Pairs of (previous character, offset).</summary>
    public List<int> kerning;

    public void SetKerning(int previousChar, int amount)
    {
        if (kerning == null) kerning = new List<int>();
        for (int i = 0; i < kerning.Count; i += 2)
        {
            if (kerning[i] == previousChar)
            {
                kerning[i + 1] = amount;
                return;
            }
        }
        kerning.Add(previousChar);
        kerning.Add(amount);
    }
}

[System.Serializable]
public class BMFont
{
    [SerializeField] int mSize = 16;
    [SerializeField] int mBase = 0;
    [SerializeField] int mWidth = 0;
    [SerializeField] int mHeight = 0;
    [SerializeField] string mSpriteName;
    [SerializeField] List<BMGlyph> mSaved = new List<BMGlyph>();

    readonly Dictionary<int, BMGlyph> mDict = new Dictionary<int, BMGlyph>();

    public int charSize { get { return mSize; } set { mSize = value; } }
    public int baseOffset { get { return mBase; } set { mBase = value; } }
    public int texWidth { get { return mWidth; } set { mWidth = value; } }
    public int texHeight { get { return mHeight; } set { mHeight = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

    /// <summary>The glyph of the character; with createIfMissing a new empty glyph is added for it.</summary>
    public BMGlyph GetGlyph(int index, bool createIfMissing)
    {
        BMGlyph glyph;
        if (mDict.Count == 0 && mSaved.Count > 0)
            for (int i = 0; i < mSaved.Count; ++i) mDict[mSaved[i].index] = mSaved[i];
        if (!mDict.TryGetValue(index, out glyph) && createIfMissing)
        {
            glyph = new BMGlyph();
            glyph.index = index;
            mSaved.Add(glyph);
            mDict[index] = glyph;
        }
        return glyph;
    }

    public void Clear()
    {
        mDict.Clear();
        mSaved.Clear();
    }
}

/// <summary>Reads text lines from a byte buffer (UTF-8).</summary>
public class ByteReader
{
    readonly byte[] mBuffer;
    int mOffset = 0;

    public ByteReader(byte[] bytes)
    {
        mBuffer = bytes;
        // A UTF-8 byte order mark is not part of the first line.
        if (bytes != null && bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF) mOffset = 3;
    }

    public bool canRead { get { return mBuffer != null && mOffset < mBuffer.Length; } }

    /// <summary>The next non-empty line (line ends \n, \r or both), or null at the end.</summary>
    public string ReadLine() { return ReadLine(true); }

    public string ReadLine(bool skipEmptyLines)
    {
        int max = mBuffer.Length;
        if (skipEmptyLines)
            while (mOffset < max && mBuffer[mOffset] < 32) ++mOffset;
        int end = mOffset;
        if (end < max)
        {
            while (end < max)
            {
                int ch = mBuffer[end++];
                if (ch == '\n' || ch == '\r') break;
            }
        }
        else
        {
            mOffset = max;
            return null;
        }
        int len = end - mOffset;
        if (end > mOffset && (mBuffer[end - 1] == '\n' || mBuffer[end - 1] == '\r')) --len;
        string line = Encoding.UTF8.GetString(mBuffer, mOffset, len);
        mOffset = end;
        if (mOffset < max && mBuffer[end - 1] == '\r' && mBuffer[mOffset] == '\n') ++mOffset;
        return line;
    }
}
