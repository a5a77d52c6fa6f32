/*
 * Parses a tab-separated text table into a map from text id to per-language strings, and answers
 * lookups in the player's current language. Load has to run first. In the file, the "id" header
 * row sets which language each column belongs to, so every later row depends on it, and rows
 * before the header are ignored. GetWordMsgByID reads the current language from the shared player
 * data on each call.
 */
using Game;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  多语言文字表（Resources/Data/word.txt）
///  制表符分隔：第一行 "id" + 各列的语言Id，"name" 行为语言名称，之后每行为 文字Id + 各语言文字
/// </summary>
public class WordInfo
{
    /// <summary>
    /// Used when the current language has no cell for an id, or its cell is empty.
    /// </summary>
    public const int DefaultLanguage = 1;

    private Dictionary<int, string> mLanguageDic = new Dictionary<int, string>();
    private Dictionary<int, Dictionary<int, string>> mWordDic = new Dictionary<int, Dictionary<int, string>>();

    /// <summary>
    /// 全部语言: 语言Id -> 语言名称
    /// </summary>
    public Dictionary<int, string> GetAllLanguageMsg
    {
        get { return mLanguageDic; }
    }

    /// <summary>
    /// 当前语言的文字，没有则为null
    /// </summary>
    public string GetWordMsgByID(int id)
    {
        Dictionary<int, string> words;
        // An unknown id gives null rather than throwing.
        if (!mWordDic.TryGetValue(id, out words))
            return null;

        int language = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.GameLanguage;
        string word;
        // An empty cell counts as missing. For example, if language 2 has "" for an id, the text
        // of language 1 is returned instead.
        if (words.TryGetValue(language, out word) && !string.IsNullOrEmpty(word))
            return word;
        // The fallback text is not checked for emptiness, so an empty default cell is returned as
        // "".
        if (words.TryGetValue(DefaultLanguage, out word))
            return word;
        return null;
    }

    public static WordInfo Load(string path)
    {
        WordInfo info = new WordInfo();
        TextAsset text = Resources.Load<TextAsset>(path);
        if (text == null)
        {
            Debug.LogError("WordInfo: missing table " + path);
            return info;
        }

        int[] languageIds = null;
        foreach (string rawLine in text.text.Split('\n'))
        {
            // Stripping '\r' lets files with CRLF line endings parse. Blank lines and lines
            // starting with '#' are skipped.
            string line = rawLine.TrimEnd('\r');
            if (line.Trim().Length == 0 || line.StartsWith("#"))
                continue;

            string[] cells = line.Split('\t');
            string key = cells[0].Trim();
            if (key == "id")
            {
                // For a header "id\t1\t2", languageIds becomes {1, 2}, so column 1 maps to
                // language 1 and column 2 to language 2. A non-numeric header cell makes int.Parse
                // throw.
                languageIds = new int[cells.Length - 1];
                for (int i = 1; i < cells.Length; i++)
                    languageIds[i - 1] = int.Parse(cells[i].Trim());
                continue;
            }
            // Until a header has been seen, columns cannot be mapped to languages, so such rows
            // are dropped.
            if (languageIds == null)
                continue;

            if (key == "name")
            {
                // Cells beyond the header's columns are ignored. A short row simply leaves those
                // languages out.
                for (int i = 1; i < cells.Length && i - 1 < languageIds.Length; i++)
                    info.mLanguageDic[languageIds[i - 1]] = cells[i];
                continue;
            }

            int id;
            // Any other non-numeric key is skipped.
            if (!int.TryParse(key, out id))
                continue;

            Dictionary<int, string> words = new Dictionary<int, string>();
            for (int i = 1; i < cells.Length && i - 1 < languageIds.Length; i++)
                words[languageIds[i - 1]] = cells[i];
            // A repeated id replaces the earlier row.
            info.mWordDic[id] = words;
        }
        return info;
    }
}
