/*
 * Holds two global values: a settable game version string, and the save directory built from
 * Unity's persistent data path.
 */
using UnityEngine;

/// <summary>
/// 全局常量配置
/// </summary>
public static class AppConst
{
    /// <summary>
    /// 游戏版本
    /// </summary>
    public static string GameVerison
    {
        get;
        set;
    }

    /// <summary>
    /// 存档目录（以'/'结尾）
    /// </summary>
    public static string DataPath
    {
        get
        {
            // Backslashes become '/' and a trailing '/' is added, so callers can append a file
            // name directly. For example, "C:\save" becomes "C:/save/".
            string path = Application.persistentDataPath.Replace('\\', '/');
            if (!path.EndsWith("/"))
            {
                path += "/";
            }
            return path;
        }
    }
}
