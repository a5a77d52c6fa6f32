/*
 * Reads and writes save files. LoadFile reads a file as UTF-8 and dispatches the text by id. The
 * player save id is the one case handled: its JSON is laid over DataMgr's existing PlayerInfo, the
 * player info is told loading finished, and GameMgr is allowed to enter the game. WriteToFile
 * writes to a temporary file and then swaps it in. WriteFlag marks a write in progress, and a
 * write requested while it is false is dropped with a log message.
 */
using Game;
using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 存档文件读写
/// </summary>
public class DataMaster : UnitySingleton<DataMaster>
{
    /// <summary>
    /// 玩家存档
    /// </summary>
    public const int PlayerInfoId = 5001;

    /// <summary>
    /// true: 空闲, 可以写入
    /// </summary>
    public bool WriteFlag = true;

    protected override void OnInit()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// 读取文件, 按id交给对应的数据
    /// </summary>
    public void LoadFile(string path, LoadType type, int id)
    {
        // A missing or unreadable file leaves the text empty. Dispatch still runs, so the player
        // keeps the initial data set by DataMgr.InitGameData.
        string text = string.Empty;
        try
        {
            if (File.Exists(path))
            {
                text = Encoding.UTF8.GetString(File.ReadAllBytes(path));
            }
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("DataMaster.LoadFile: {0} : {1}", path, e.Message));
        }

        switch (id)
        {
            case PlayerInfoId:
                LoadPlayerInfo(text);
                break;
            default:
                // For an unknown id nothing else happens, and CanEnterGame is not set.
                Debug.LogWarning(string.Format("DataMaster.LoadFile: unknown id {0}", id));
                break;
        }
    }

    private void LoadPlayerInfo(string text)
    {
        PlayerInfo playerInfo = UnitySingleton<DataMgr>.Instance.GamePlayerInfo;

        //空存档（首次创建后未写入）则保留初始数据
        if (!string.IsNullOrEmpty(text) && text.Trim().Length > 0)
        {
            try
            {
                // FromJsonOverwrite fills the existing instance instead of creating a new one.
                // This keeps DataMgr's PlayerInfo, whose methods are already registered as
                // listeners, and fields missing from the JSON keep their initial values.
                JsonUtility.FromJsonOverwrite(text, playerInfo);
            }
            catch (Exception e)
            {
                Debug.LogError("DataMaster: player save can not be read, use initial data. " + e.Message);
            }
        }

        // Runs whether or not parsing succeeded, so a corrupt or empty save never blocks entering
        // the game.
        playerInfo.OnPlayerInfoLoaded();
        UnitySingleton<GameMgr>.Instance.CanEnterGame = true;
    }

    /// <summary>
    /// 写入文件
    /// </summary>
    public void WriteToFile(string path, byte[] data)
    {
        if (!WriteFlag)
        {
            Debug.Log("Write progress is busy now!");
            return;
        }

        // Cleared before the write and restored in finally, so an exception does not leave later
        // writes blocked.
        WriteFlag = false;
        try
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            //先写临时文件，避免写一半的存档
            string tmp = path + ".tmp";
            // If the write fails partway, only the .tmp file is damaged and the previous save is
            // kept. The old file is deleted first because File.Move throws when the destination
            // exists.
            File.WriteAllBytes(tmp, data);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(tmp, path);
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("DataMaster.WriteToFile: {0} : {1}", path, e.Message));
        }
        finally
        {
            WriteFlag = true;
        }
    }
}
