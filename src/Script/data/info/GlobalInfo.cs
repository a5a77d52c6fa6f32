/*
 * Load reads the Resources text asset into an id -> string map; a missing asset is logged and
 * gives an empty table. GetGlobalMsgByID logs a warning and returns null for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  全局配置表（Resources/Data/global.txt）：Id 制表符 值
/// </summary>
public class GlobalInfo
{
    private Dictionary<int, string> mGlobalDic = new Dictionary<int, string>();

    public string GetGlobalMsgByID(int id)
    {
        string msg;
        if (mGlobalDic.TryGetValue(id, out msg))
            return msg;
        Debug.LogWarning("GlobalInfo: no global id " + id);
        return null;
    }

    public static GlobalInfo Load(string path)
    {
        GlobalInfo info = new GlobalInfo();
        TextAsset text = Resources.Load<TextAsset>(path);
        if (text == null)
        {
            Debug.LogError("GlobalInfo: missing table " + path);
            return info;
        }

        foreach (string rawLine in text.text.Split('\n'))
        {
            string line = rawLine.TrimEnd('\r');
            // Blank lines and lines starting with # are skipped.
            if (line.Trim().Length == 0 || line.StartsWith("#"))
                continue;

            string[] cells = line.Split('\t');
            int id;
            // Rows with fewer than two cells or a non-integer first cell are dropped; a repeated
            // id keeps the last value.
            if (cells.Length >= 2 && int.TryParse(cells[0].Trim(), out id))
            {
                info.mGlobalDic[id] = cells[1].Trim();
            }
        }
        return info;
    }
}
