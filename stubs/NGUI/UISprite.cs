// Stand-in for NGUI's UISprite and UIBasicSprite: a widget showing one sprite (by name) of an atlas.
using UnityEngine;

public class UISprite : UIWidget
{
    UIAtlas mAtlas;
    string mSpriteName;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public UISpriteData GetAtlasSprite()
    {
        return mAtlas != null && !string.IsNullOrEmpty(mSpriteName) ? mAtlas.GetSprite(mSpriteName) : null;
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sp = GetAtlasSprite();
        if (sp == null) return;
        // Unlike NGUI, this ignores sprite padding, pixel size and sprite type when sizing.
        int w = Mathf.Max(2, sp.width);
        int h = Mathf.Max(2, sp.height);
        if ((w & 1) == 1) w++;
        if ((h & 1) == 1) h++;
        SetDimensions(w, h);
    }
}
