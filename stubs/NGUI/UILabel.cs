// Stand-in for NGUI's UILabel (with this project's own addition, localizationAgent): holds text and style,
// and sizes itself from the text with NGUIText's fixed metrics according to its overflow method.
using UnityEngine;

public class UILabel : UIWidget
{
    /// <summary>
    /// Only some members are declared, at NGUI's numeric values; NGUI also has Shadow and Outline
    /// effects and a ClampContent overflow.
    /// </summary>
    public enum Effect { None, Outline8 = 3 }
    public enum Overflow { ShrinkContent, ResizeFreely = 2, ResizeHeight }
    public enum Crispness { Never, OnDesktop }

    string mText = "";
    int mFontSize = 16;
    Overflow mOverflow = Overflow.ShrinkContent;
    int mSpacingX;
    int mSpacingY;
    int mMaxLineCount;
    Vector2 mPrintedSize;
    static Object sDefaultFont;

    public FontStyle fontStyle = FontStyle.Normal;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public bool useFloatSpacing;
    public float floatSpacingX;
    public float floatSpacingY;
    public bool supportEncoding = true;

    public string text
    {
        get { return mText; }
        set
        {
            if (value == null) value = "";
            if (mText == value) return;
            mText = value;
            ProcessText();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { value = Mathf.Clamp(value, 0, 256); if (mFontSize == value) return; mFontSize = value; ProcessText(); }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set { if (mOverflow == value) return; mOverflow = value; ProcessText(); }
    }

    public int spacingX { get { return mSpacingX; } set { if (mSpacingX == value) return; mSpacingX = value; ProcessText(); } }
    public int spacingY { get { return mSpacingY; } set { if (mSpacingY == value) return; mSpacingY = value; ProcessText(); } }

    // The font asset: the shared dynamic font.
    public Object ambigiousFont
    {
        get
        {
            // This stub always returns one shared dynamic Arial font, with no setter; NGUI's
            // ambigiousFont returns the bitmap or TrueType font assigned to the label.
            if (sDefaultFont == null) sDefaultFont = new Font("Arial");
            return sDefaultFont;
        }
    }

    public override int width
    {
        get { return mWidth; }
        set { base.width = value; ProcessText(); }
    }

    public override int height
    {
        get { return mHeight; }
        set { base.height = value; ProcessText(); }
    }

    public Game.LocalizationAgent localizationAgent
    {
        get
        {
            Game.LocalizationAgent agent = GetComponent<Game.LocalizationAgent>();
            if (agent == null) agent = gameObject.AddComponent<Game.LocalizationAgent>();
            return agent;
        }
    }

    public void UpdateNGUIText()
    {
        NGUIText.fontSize = mFontSize;
        NGUIText.spacingX = useFloatSpacing ? floatSpacingX : mSpacingX;
        NGUIText.spacingY = useFloatSpacing ? floatSpacingY : mSpacingY;
        NGUIText.maxLines = mMaxLineCount;
        NGUIText.encoding = supportEncoding;
        bool freeWidth = mOverflow == Overflow.ResizeFreely;
        bool freeHeight = freeWidth || mOverflow == Overflow.ResizeHeight;
        NGUIText.rectWidth = freeWidth ? 1000000f : mWidth;
        NGUIText.rectHeight = freeHeight ? 1000000f : mHeight;
    }

    public void ProcessText()
    {
        UpdateNGUIText();
        string final;
        NGUIText.WrapText(mText, out final);
        mPrintedSize = NGUIText.CalculatePrintedSize(final);
        int w = mWidth, h = mHeight;
        // ShrinkContent leaves the size and font size as set; NGUI's UILabel lowers the printed
        // font size until the text fits.
        if (mOverflow == Overflow.ResizeFreely)
        {
            w = Mathf.Max(minWidth, Mathf.CeilToInt(mPrintedSize.x));
            h = Mathf.Max(minHeight, Mathf.CeilToInt(mPrintedSize.y));
        }
        else if (mOverflow == Overflow.ResizeHeight)
        {
            h = Mathf.Max(minHeight, Mathf.CeilToInt(mPrintedSize.y));
        }
        if (w != mWidth || h != mHeight)
        {
            mWidth = w; mHeight = h;
            DimensionsChanged();
        }
    }

    public override void MakePixelPerfect()
    {
        ProcessText();
        base.MakePixelPerfect();
    }

    protected override void Start()
    {
        ProcessText();
        base.Start();
    }
}
