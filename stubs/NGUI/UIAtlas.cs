// Stand-in for NGUI's UIAtlas and UISpriteData: the component on an atlas prefab listing the sprites it holds.
// The prefab gives `spriteNames = a, b, c`; an entry may carry its pixel size as `name:WxH`, else spriteSize is used.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int width, height;
    public int borderLeft, borderRight, borderTop, borderBottom;
    public int paddingLeft, paddingRight, paddingTop, paddingBottom;

    public bool hasBorder { get { return (borderLeft | borderRight | borderTop | borderBottom) != 0; } }
}

public class UIAtlas : MonoBehaviour
{
    public string[] spriteNames;
    public Vector2 spriteSize = new Vector2(64f, 64f);

    List<UISpriteData> mSprites;
    string[] mBuiltFrom;

    public List<UISpriteData> spriteList
    {
        get
        {
            if (mSprites == null || mBuiltFrom != spriteNames) Build();
            return mSprites;
        }
        set { mSprites = value; mBuiltFrom = spriteNames; }
    }

    void Build()
    {
        mSprites = new List<UISpriteData>();
        mBuiltFrom = spriteNames;
        if (spriteNames == null) return;
        foreach (string entry in spriteNames)
        {
            if (string.IsNullOrEmpty(entry)) continue;
            string name = entry.Trim();
            int w = Mathf.RoundToInt(spriteSize.x), h = Mathf.RoundToInt(spriteSize.y);
            int colon = name.LastIndexOf(':');
            if (colon > 0)
            {
                string[] wh = name.Substring(colon + 1).Split('x');
                int pw, ph;
                if (wh.Length == 2 && int.TryParse(wh[0], out pw) && int.TryParse(wh[1], out ph)) { w = pw; h = ph; name = name.Substring(0, colon); }
            }
            mSprites.Add(new UISpriteData { name = name, width = w, height = h });
        }
    }

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sd in spriteList) if (sd.name == name) return sd;
        return null;
    }
}
