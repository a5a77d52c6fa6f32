/*
 * Load assigns each data cell by its column's header name, so columns may come in any order and
 * unknown ones are ignored, and it stores rows by LevelID. GetLevelSetInfoDetail returns null for
 * an unknown level. A missing asset is logged and gives an empty table rather than null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  关卡设置表（Resources/Data/levelset.txt）
///  制表符分隔，第一行为列名；洞Id列表用逗号分隔
/// </summary>
public class LevelSetInfo
{
    private Dictionary<int, LevelSetInfoDetail> mLevelSetDic = new Dictionary<int, LevelSetInfoDetail>();

    public LevelSetInfoDetail GetLevelSetInfoDetail(int levelId)
    {
        LevelSetInfoDetail detail;
        if (mLevelSetDic.TryGetValue(levelId, out detail))
            return detail;
        return null;
    }

    public static LevelSetInfo Load(string path)
    {
        LevelSetInfo info = new LevelSetInfo();
        TextAsset text = Resources.Load<TextAsset>(path);
        if (text == null)
        {
            Debug.LogError("LevelSetInfo: missing table " + path);
            return info;
        }

        string[] header = null;
        foreach (string rawLine in text.text.Split('\n'))
        {
            string line = rawLine.TrimEnd('\r');
            if (line.Trim().Length == 0 || line.StartsWith("#"))
                continue;

            string[] cells = line.Split('\t');
            // Only the first kept line becomes the header; every later line is a data row.
            if (header == null)
            {
                header = cells;
                continue;
            }

            LevelSetInfoDetail detail = new LevelSetInfoDetail();
            // A short row leaves the remaining fields at 0, or null for the lists.
            for (int i = 0; i < header.Length && i < cells.Length; i++)
            {
                string cell = cells[i].Trim();
                switch (header[i].Trim())
                {
                    // An empty or non-numeric cell makes int.Parse throw, which ends Load.
                    case "LevelID": detail.LevelID = int.Parse(cell); break;
                    case "LevelType": detail.LevelType = int.Parse(cell); break;
                    case "LevelCueMax": detail.LevelCueMax = int.Parse(cell); break;
                    case "LevelTimeMax": detail.LevelTimeMax = int.Parse(cell); break;
                    case "LevelStar1Point": detail.LevelStar1Point = int.Parse(cell); break;
                    case "LevelStar2Point": detail.LevelStar2Point = int.Parse(cell); break;
                    case "LevelStar3Point": detail.LevelStar3Point = int.Parse(cell); break;
                    case "mLevelAddHole": detail.mLevelAddHole = ParseIdList(cell); break;
                    case "mLevelDeathHole": detail.mLevelDeathHole = ParseIdList(cell); break;
                    case "mLevelFrozenHole": detail.mLevelFrozenHole = ParseIdList(cell); break;
                }
            }
            // A row without a LevelID column is stored under 0; a repeated LevelID replaces the
            // earlier row.
            info.mLevelSetDic[detail.LevelID] = detail;
        }
        return info;
    }

    private static ArrayList ParseIdList(string cell)
    {
        ArrayList list = new ArrayList();
        // Example: "3, 5,,7" gives 3, 5 and 7 as boxed ints; an empty cell gives an empty list.
        foreach (string id in cell.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            list.Add(int.Parse(id.Trim()));
        }
        return list;
    }
}
