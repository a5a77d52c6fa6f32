// Stand-in for NGUI's UIAtlas and UISpriteData: the component on an atlas prefab listing the sprites it holds.
// The prefab gives `spriteNames = a, b, c`; each sprite is spriteSize pixels.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int width, height;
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
    }

    void Build()
    {
        mSprites = new List<UISpriteData>();
        mBuiltFrom = spriteNames;
        if (spriteNames == null) return;
        foreach (string entry in spriteNames)
        {
            if (string.IsNullOrEmpty(entry)) continue;
            mSprites.Add(new UISpriteData { name = entry.Trim(), width = Mathf.RoundToInt(spriteSize.x), height = Mathf.RoundToInt(spriteSize.y) });
        }
    }

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sd in spriteList) if (sd.name == name) return sd;
        return null;
    }
}
