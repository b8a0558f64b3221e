// Stand-in for the NGUI toolkit: UILabel, a text widget (keeps its text and style, lays text out with fixed-width metrics, draws nothing).
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] Font mTrueTypeFont;
    [SerializeField] UIFont mFont;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
    [SerializeField] int mMaxLineCount = 0;
    [SerializeField] int mSpacingX = 0;
    [SerializeField] int mSpacingY = 0;
    [SerializeField] Color mEffectColor = Color.black;
    [SerializeField] bool mApplyGradient = false;
    [SerializeField] Color mGradientTop = Color.white;
    [SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
    [SerializeField] bool mIsUyghur = false;

    [System.NonSerialized] string mProcessedText;
    [System.NonSerialized] bool mShouldBeProcessed = true;

    /// <summary>The text as set (NGUI colour and style tags included); never null.</summary>
    public string text
    {
        get { return mText; }
        set
        {
            if (value == null) value = "";
            if (mText == value) return;
            mText = value;
            MarkAsChanged();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { value = Mathf.Clamp(value, 0, 256); if (mFontSize != value) { mFontSize = value; MarkAsChanged(); } }
    }

    public Font trueTypeFont
    {
        get { return mTrueTypeFont; }
        set { if (mTrueTypeFont != value) { mTrueTypeFont = value; if (value != null) mFont = null; MarkAsChanged(); } }
    }

    public UIFont bitmapFont
    {
        get { return mFont; }
        set { if (mFont != value) { mFont = value; if (value != null) mTrueTypeFont = null; MarkAsChanged(); } }
    }

    public UIFont font { get { return bitmapFont; } set { bitmapFont = value; } }

    /// <summary>Whichever font the label uses, bitmap or dynamic.</summary>
    public Object ambigiousFont
    {
        get { return mFont != null ? (Object)mFont : mTrueTypeFont; }
        set
        {
            UIFont bf = value as UIFont;
            if (bf != null) bitmapFont = bf;
            else trueTypeFont = value as Font;
        }
    }

    /// <summary>Set for labels whose text is in Uyghur (Arabic script, written right to left); kept as state.</summary>
    public bool isUyghur
    {
        get { return mIsUyghur; }
        set { if (mIsUyghur != value) { mIsUyghur = value; MarkAsChanged(); } }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set { if (mOverflow != value) { mOverflow = value; MarkAsChanged(); } }
    }

    public NGUIText.Alignment alignment
    {
        get { return mAlignment; }
        set { if (mAlignment != value) { mAlignment = value; MarkAsChanged(); } }
    }

    public bool multiLine
    {
        get { return mMaxLineCount != 1; }
        set { if ((mMaxLineCount != 1) != value) { mMaxLineCount = value ? 0 : 1; MarkAsChanged(); } }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { if (mEffectColor != value) { mEffectColor = value; MarkAsChanged(); } }
    }

    public bool applyGradient
    {
        get { return mApplyGradient; }
        set { if (mApplyGradient != value) { mApplyGradient = value; MarkAsChanged(); } }
    }

    public Color gradientTop
    {
        get { return mGradientTop; }
        set { if (mGradientTop != value) { mGradientTop = value; MarkAsChanged(); } }
    }

    public Color gradientBottom
    {
        get { return mGradientBottom; }
        set { if (mGradientBottom != value) { mGradientBottom = value; MarkAsChanged(); } }
    }

    /// <summary>
    /// The text as laid out in the label's rectangle: wrapped at its width and, for ClampContent,
    /// cut after the last line that fits its height (or maxLineCount).
    /// </summary>
    public string processedText
    {
        get
        {
            if (mShouldBeProcessed) ProcessText();
            return mProcessedText;
        }
    }

    int lineHeight { get { return mFontSize + mSpacingY; } }

    public override void MarkAsChanged()
    {
        mShouldBeProcessed = true;
        base.MarkAsChanged();
    }

    /// <summary>Lays the text out again; ResizeFreely and ResizeHeight labels take the size of their text.</summary>
    public void ProcessText()
    {
        mShouldBeProcessed = false;
        string final;
        int lines;
        float widest;
        switch (mOverflow)
        {
            case Overflow.ResizeFreely:
                NGUIText.WrapText(mText, mFontSize, mSpacingX, 0f, mMaxLineCount, out final, out lines, out widest);
                mWidth = Mathf.Max(minWidth, Mathf.CeilToInt(widest));
                mHeight = Mathf.Max(minHeight, lines * lineHeight - mSpacingY);
                break;
            case Overflow.ResizeHeight:
                NGUIText.WrapText(mText, mFontSize, mSpacingX, mWidth, mMaxLineCount, out final, out lines, out widest);
                mHeight = Mathf.Max(minHeight, lines * lineHeight - mSpacingY);
                break;
            case Overflow.ClampContent:
                int fit = lineHeight > 0 ? Mathf.Max(0, (mHeight + mSpacingY) / lineHeight) : 0;
                if (mMaxLineCount > 0) fit = Mathf.Min(fit, mMaxLineCount);
                if (fit == 0) { final = ""; break; }
                NGUIText.WrapText(mText, mFontSize, mSpacingX, mWidth, fit, out final, out lines, out widest);
                break;
            // ShrinkContent only wraps here, with no shrinking and no height cut. NGUI's
            // ShrinkContent instead lowers the printed font size until the text fits the
            // rectangle.
            default:
                NGUIText.WrapText(mText, mFontSize, mSpacingX, mWidth, mMaxLineCount, out final, out lines, out widest);
                break;
        }
        mProcessedText = final;
        mChanged = true;
    }

    public override void Update()
    {
        base.Update();
        if (mShouldBeProcessed) ProcessText();
    }
}
