/*
 * Persistent singleton that starts a session and saves player data as UTF-8 JSON to plca.txt under
 * AppConst.DataPath. StartGame treats a missing file as a first launch: it creates the file empty
 * and then initializes data. Otherwise it initializes data and loads the file. Twenty seconds
 * after start SaveGameData begins a repeating save cycle, and quitting, pausing or calling Save
 * write the same JSON through DataMaster.WriteToFile.
 */
using Game;
using Game.MsgEvent;
using System;
using System.IO;
using System.Text;
using UnityEngine;


public class GameMgr : UnitySingleton<GameMgr>
{
    private Timer mTimerSaveGameData;
    public bool IsFirstEnterGame = true;
    
    public bool CanEnterGame = false;
    public DateTime LoginGameTime;

    protected override void OnInit()
    {
        // Runs once, from the singleton's Init, so the manager and its save cycle survive scene
        // loads.
        DontDestroyOnLoad(this.gameObject);
    }

    public void StartGame()
    {
        LoginGameTime = DateTime.Now;
        AppConst.GameVerison = "release";

        if (!File.Exists(AppConst.DataPath + "plca.txt"))
        {
            if (!Directory.Exists(AppConst.DataPath))
                Directory.CreateDirectory(AppConst.DataPath);

            FileStream fileStream = new FileStream(AppConst.DataPath + "plca.txt", FileMode.OpenOrCreate);
            fileStream.Close();

            //首次存档
            EventMsgHelper.SendEvent_SetEnterUIVersion(AppConst.GameVerison);
            UnitySingleton<DataMgr>.Instance.InitGameData();
            // Pause-time saves are gated on this flag, and within StartGame only this first-launch
            // branch sets it.
            CanEnterGame = true;
            PlayerInfo.IsCanRecover = true;
        }

        else
        {
            UnitySingleton<DataMgr>.Instance.InitGameData();
            UnitySingleton<DataMaster>.Instance.LoadFile(AppConst.DataPath + "plca.txt", LoadType.Custom, DataMaster.PlayerInfoId);
            IsFirstEnterGame = false;
        }

        // Invoke finds the method by its name string, so renaming SaveGameData would stop the save
        // cycle without a compile error.
        this.Invoke("SaveGameData", 20f);
    }



    public Timer CreateTimer(string objname = "timer")
    {
        var timergo = new GameObject(objname);
        return timergo.AddComponent<Timer>();
    }

    void onReceive(int mid, string content)
    {
        if (mid == (int)NetMgr.DRecv.EConnected)
        {//游戏连接
            UnitySingleton<NetMgr>.Instance.SendNetMessage(string.Format("'m':{0}", (int)NetMgr.DSend.EGameTime));
        }
    }

    //关闭软件
    void OnApplicationQuit()
    {
        if (!UnitySingleton<DataMgr>.Instance.GamePlayerInfo.SerializableSavePlayerInfo())
        {
        }


        UnitySingleton<DataMaster>.Instance.WriteToFile(AppConst.DataPath + "plca.txt", Encoding.UTF8.GetBytes(JsonUtility.ToJson(UnitySingleton<DataMgr>.Instance.GamePlayerInfo)));
        
    }

    void OnApplicationPause()
    {
        if (this.CanEnterGame)
        {
            UnitySingleton<DataMgr>.Instance.GamePlayerInfo.SerializableSavePlayerInfo();

            UnitySingleton<DataMaster>.Instance.WriteToFile(AppConst.DataPath + "plca.txt", Encoding.UTF8.GetBytes(JsonUtility.ToJson(UnitySingleton<DataMgr>.Instance.GamePlayerInfo)));
        }
    }


    void SaveGameData()
    {
        if (mTimerSaveGameData == null)
        {
            mTimerSaveGameData = CreateTimer("SAVEGAMEDATA");
        }

        // The timer is re-armed before any write check, so the cycle keeps going even when a write
        // is busy or skipped.
        this.mTimerSaveGameData.StartCountTime(140f, null, SaveGameData, false);

        if (UnitySingleton<DataMaster>.Instance.WriteFlag)
        {
            //有临时数据才保存
            if (UnitySingleton<DataMgr>.Instance.GamePlayerInfo.IsCompleteLv)
                OnApplicationPause();
        }
        else
        {
            Debug.Log("Write progress is busy now!");
        }
    }

    public void Save()
    {
        if (UnitySingleton<DataMaster>.Instance.WriteFlag)
        {
            // Unlike the timed save, this ignores IsCompleteLv, but OnApplicationPause still
            // writes nothing unless CanEnterGame is true.
            OnApplicationPause();
        }
        else
        {
            Debug.Log("Write progress is busy now!");
        }
    }
}
