/*
 * Holds the player's saved state plus numeric settings from PlayerSetInfo, and raises events on
 * changes. Pass records and counters live in runtime mirrors, an ArrayList and a dictionary.
 * SerializableSavePlayerInfo copies the mirrors into the serialized lists before writing.
 * OnPlayerInfoLoaded rebuilds them after reading, checks the continue level and language, then
 * rebroadcasts values. InitPlayerInfo resets everything to the settings' starting values, and
 * UpdateEnergyRecover advances energy by elapsed time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game;

/// <summary>
///  玩家数据，存档为 plca.txt（JsonUtility）
///  存档的字段: public 或 [SerializeField]；数值配置来自 PlayerSetInfo，不存档
/// </summary>
[Serializable]
public class PlayerInfo
{
    public const int MsgIdCoin = 5002;      //金币变化
    public const int MsgIdEnergy = 5003;    //体力变化

    /// <summary>
    /// 首次存档已创建
    /// </summary>
    public static bool IsCanRecover = false;

    #region 存档数据
    [SerializeField]
    private int mPlayerHealth;
    [SerializeField]
    private int mPlayerEnergy;
    /// <summary>
    /// 下一点体力恢复的时间(DateTime.Ticks)，0为体力已满
    /// </summary>
    [SerializeField]
    private long mNextEnergyTime;
    [SerializeField]
    private int mGameLanguage;
    [SerializeField]
    private List<PlayerPassInfo> mPassInfoList = new List<PlayerPassInfo>();
    /// <summary>
    /// Counters are stored as parallel key and value lists, since JsonUtility does not serialize
    /// dictionaries.
    /// </summary>
    [SerializeField]
    private List<string> mLogicCountKeys = new List<string>();
    [SerializeField]
    private List<int> mLogicCountValues = new List<int>();

    public int PlayerPassLvMax;
    public bool IsExistContinueLv;
    public LevelInfo mPlayerSaveLevelInfo;
    #endregion

    /// <summary>
    /// Until InitPlayerInfo supplies settings, the getters read a default-constructed
    /// PlayerSetInfo.
    /// </summary>
    private PlayerSetInfo mSetInfo = new PlayerSetInfo();
    private ArrayList mPlayerPassInfos = new ArrayList();
    private Dictionary<string, int> mLogicCountDict = new Dictionary<string, int>();
    /// <summary>
    /// The last countdown second and full flag that were sent; -1 forces the next notification.
    /// </summary>
    private int mLastRecoverSeconds = -1;
    private bool mLastRecoverFull = false;

    /// <summary>
    /// 金币/体力变化 (消息Id 5002金币 5003体力, 新值)
    /// </summary>
    public event Action<int, int> PlayerInfoChange;
    /// <summary>
    /// 体力恢复倒计时 (距下一点的秒数, 是否已满)
    /// </summary>
    public event Action<float, bool> PlayerEnergyRecover
    {
        // Clearing the cached second makes the next UpdateEnergyRecover notify, even if the
        // countdown has not changed.
        add { mPlayerEnergyRecover += value; mLastRecoverSeconds = -1; }
        remove { mPlayerEnergyRecover -= value; }
    }
    private Action<float, bool> mPlayerEnergyRecover; //新的监听者在下一帧收到倒计时
    public event Action<LevelInfo> ContinueLevel;
    public event Action<int> AddNewPassedLv;

    #region 玩家数值
    /// <summary>
    /// 金币
    /// </summary>
    public int PlayerHealth
    {
        get { return mPlayerHealth; }
        set
        {
            // Raises the change event even when the value is unchanged; OnPlayerInfoLoaded assigns
            // the field to itself to broadcast.
            mPlayerHealth = value;
            if (PlayerInfoChange != null)
                PlayerInfoChange(MsgIdCoin, mPlayerHealth);
        }
    }

    /// <summary>
    /// 体力
    /// </summary>
    public int PlayerEnergy
    {
        get { return mPlayerEnergy; }
        set
        {
            mPlayerEnergy = value;
            if (PlayerInfoChange != null)
                PlayerInfoChange(MsgIdEnergy, mPlayerEnergy);
        }
    }

    public int GameLanguage
    {
        get { return mGameLanguage; }
        set { mGameLanguage = value; }
    }

    public ArrayList PlayerPassInfos
    {
        get { return mPlayerPassInfos; }
    }

    /// <summary>
    /// 有临时数据需要保存
    /// </summary>
    public bool IsCompleteLv
    {
        get;
        set;
    }
    #endregion

    #region 数值配置
    public int PlayerEnergyMax { get { return mSetInfo.PlayerEnergyMax; } }
    public int PlayerAdGold { get { return mSetInfo.PlayerAdGold; } }
    public int PlayerJbgmtl { get { return mSetInfo.PlayerJbgmtl; } }
    public int PlayerPlayerGrl { get { return mSetInfo.PlayerPlayerGrl; } }
    public int PlayerIaptl { get { return mSetInfo.PlayerIaptl; } }
    public float PlayerAdTl { get { return mSetInfo.PlayerAdTl; } }
    public float[] PlayerIapjb1 { get { return GetIapjb(0); } }
    public float[] PlayerIapjb2 { get { return GetIapjb(1); } }
    public float[] PlayerIapjb3 { get { return GetIapjb(2); } }
    public float[] PlayerIapjb4 { get { return GetIapjb(3); } }
    public float[] PlayerIapjb5 { get { return GetIapjb(4); } }
    public float[] PlayerIapjb6 { get { return GetIapjb(5); } }
    public int PlayerRelive { get { return mSetInfo.PlayerRelive; } }
    public int PlayerRnum { get { return mSetInfo.PlayerRnum; } }
    public int PlayerRtime { get { return mSetInfo.PlayerRtime; } }
    public int PlayerGfu { get { return mSetInfo.PlayerGfu; } }

    /// <summary>
    /// A missing array or slot yields a new zero-filled float[4].
    /// </summary>
    private float[] GetIapjb(int index)
    {
        if (mSetInfo.PlayerIapjb != null && index < mSetInfo.PlayerIapjb.Length)
            return mSetInfo.PlayerIapjb[index];
        return new float[4];
    }
    #endregion

    /// <summary>
    /// 设置配置并把玩家数据设为初始值
    /// </summary>
    public void InitPlayerInfo(PlayerSetInfo setInfo)
    {
        mSetInfo = setInfo;
        // 0 means nothing is scheduled; UpdateEnergyRecover sets a time when energy is below the
        // maximum.
        mNextEnergyTime = 0;
        mGameLanguage = setInfo.GameLanguage;
        mPassInfoList.Clear();
        mPlayerPassInfos.Clear();
        mLogicCountKeys.Clear();
        mLogicCountValues.Clear();
        mLogicCountDict.Clear();
        PlayerPassLvMax = 0;
        IsExistContinueLv = false;
        mPlayerSaveLevelInfo = null;
        IsCompleteLv = false;
        mLastRecoverSeconds = -1;

        // Set through the properties last, so PlayerInfoChange fires with the starting values.
        PlayerHealth = setInfo.PlayerHealth;
        PlayerEnergy = setInfo.PlayerEnergy;
    }

    /// <summary>
    /// 存档读入后，恢复运行时数据
    /// </summary>
    public void OnPlayerInfoLoaded()
    {
        mPlayerPassInfos.Clear();
        // Null lists and null entries from the save are skipped.
        if (mPassInfoList != null)
        {
            foreach (PlayerPassInfo info in mPassInfoList)
            {
                if (info != null)
                    mPlayerPassInfos.Add(info);
            }
        }

        mLogicCountDict.Clear();
        if (mLogicCountKeys != null && mLogicCountValues != null)
        {
            // Pairs up to the shorter list; a repeated key keeps the later value.
            for (int i = 0; i < mLogicCountKeys.Count && i < mLogicCountValues.Count; i++)
                mLogicCountDict[mLogicCountKeys[i]] = mLogicCountValues[i];
        }

        // A continue flag with no saved balls is cleared, and without the flag the saved level is
        // dropped.
        if (IsExistContinueLv && (mPlayerSaveLevelInfo == null || mPlayerSaveLevelInfo.balls == null || mPlayerSaveLevelInfo.balls.Length == 0))
            IsExistContinueLv = false;
        if (!IsExistContinueLv)
            mPlayerSaveLevelInfo = null;

        // An unknown saved language falls back to the configured default.
        if (!UnitySingleton<DataMgr>.Instance.GameWordInfo.GetAllLanguageMsg.ContainsKey(mGameLanguage))
            mGameLanguage = mSetInfo.GameLanguage;

        mLastRecoverSeconds = -1;
        PlayerHealth = mPlayerHealth;
        PlayerEnergy = mPlayerEnergy;

        if (IsExistContinueLv && ContinueLevel != null)
            ContinueLevel(mPlayerSaveLevelInfo);
    }

    /// <summary>
    /// 写存档前，把运行时数据放入存档字段
    /// </summary>
    public bool SerializableSavePlayerInfo()
    {
        // Rebuilt from scratch on each save, skipping entries that are not PlayerPassInfo.
        mPassInfoList.Clear();
        foreach (object info in mPlayerPassInfos)
        {
            PlayerPassInfo passInfo = info as PlayerPassInfo;
            if (passInfo != null)
                mPassInfoList.Add(passInfo);
        }

        mLogicCountKeys.Clear();
        mLogicCountValues.Clear();
        foreach (var pair in mLogicCountDict)
        {
            mLogicCountKeys.Add(pair.Key);
            mLogicCountValues.Add(pair.Value);
        }
        return true;
    }

    #region 通关记录
    /// <summary>
    /// 关卡结束消息 OnGameEnd：单人关卡胜利时记录星数（保留最好）和最大通关关卡，首次通关发出 AddNewPassedLv
    /// </summary>
    public void OnGameEndMsg(Game.MsgEvent.MessageEvent msg)
    {
        Game.MsgEvent.EGameEndMsg endMsg = msg as Game.MsgEvent.EGameEndMsg;
        // Only wins in PlayAlone mode are recorded.
        if (endMsg == null || endMsg.gameMode != GameMode.PlayAlone || !endMsg.isWin)
            return;

        int star = endMsg.levelEndInfo != null ? endMsg.levelEndInfo.Start : 0;
        PlayerPassInfo passInfo = null;
        // If a level id appears more than once, the last match is updated.
        foreach (PlayerPassInfo info in mPlayerPassInfos)
        {
            if (info.PassLvID == endMsg.levelId)
                passInfo = info;
        }
        if (passInfo != null)
        {
            // Keeps the best result; a replay with fewer stars does not lower it.
            passInfo.PassLvStar = Mathf.Max(passInfo.PassLvStar, star);
        }
        else
        {
            mPlayerPassInfos.Add(new PlayerPassInfo { PassLvID = endMsg.levelId, PassLvStar = star });
        }
        PlayerPassLvMax = Mathf.Max(PlayerPassLvMax, endMsg.levelId);
        IsCompleteLv = true;

        // Fires only for a level with no earlier record, after that record is added.
        if (passInfo == null && AddNewPassedLv != null)
            AddNewPassedLv(endMsg.levelId);
    }
    #endregion

    /// <summary>
    /// 保存中途退出的关卡进度（null 为清除）
    /// </summary>
    public void SetContinueLevel(LevelInfo levelInfo)
    {
        mPlayerSaveLevelInfo = levelInfo;
        IsExistContinueLv = levelInfo != null;
        // ContinueLevel listeners receive null when progress is cleared.
        IsCompleteLv = true;
        if (ContinueLevel != null)
            ContinueLevel(levelInfo);
    }

    #region 统计计数
    public int GetPlayerLogicCountSumDict(string key, int defaultValue)
    {
        int value;
        if (mLogicCountDict.TryGetValue(key, out value))
            return value;
        return defaultValue;
    }

    public void SetPlayerLogicCountSumDict(string key, int value)
    {
        mLogicCountDict[key] = value;
    }
    #endregion

    #region 体力恢复
    /// <summary>
    /// 体力随时间恢复到上限，离线期间的时间也算
    /// </summary>
    public void UpdateEnergyRecover(DateTime now)
    {
        // The period is at least 1 second, so each loop pass moves the next time forward.
        int recoverSeconds = Mathf.Max(1, mSetInfo.PlayerEnergyRecoverTime);
        if (mPlayerEnergy >= PlayerEnergyMax)
        {
            mNextEnergyTime = 0;
            NotifyEnergyRecover(0, true);
            return;
        }

        // Starts a fresh period from now when none is scheduled, e.g. just after energy was full.
        if (mNextEnergyTime <= 0)
        {
            mNextEnergyTime = now.AddSeconds(recoverSeconds).Ticks;
        }

        int recovered = 0;
        // Catches up on offline time. Example: period 300 s, next time 650 s ago, energy 3 of 10.
        // The loop passes three times, leaving the next time 250 s ahead, so energy becomes 6 with
        // a 250 s countdown.
        while (mPlayerEnergy + recovered < PlayerEnergyMax && now.Ticks >= mNextEnergyTime)
        {
            recovered++;
            mNextEnergyTime += TimeSpan.FromSeconds(recoverSeconds).Ticks;
        }
        if (recovered > 0)
        {
            // One setter call, so PlayerInfoChange fires once for the total gain.
            PlayerEnergy = mPlayerEnergy + recovered;
        }

        if (mPlayerEnergy >= PlayerEnergyMax)
        {
            mNextEnergyTime = 0;
            NotifyEnergyRecover(0, true);
        }
        else
        {
            //存档里的时间比现在晚太多（改过时钟），从现在重新计时
            if (mNextEnergyTime - now.Ticks > TimeSpan.FromSeconds(recoverSeconds).Ticks)
                mNextEnergyTime = now.AddSeconds(recoverSeconds).Ticks;

            // Seconds until the next point, reported through NotifyEnergyRecover.
            float left = (float)TimeSpan.FromTicks(mNextEnergyTime - now.Ticks).TotalSeconds;
            NotifyEnergyRecover(left, false);
        }
    }

    private void NotifyEnergyRecover(float left, bool isFull)
    {
        // Rounded up, e.g. 249.2 s reports 250. Repeated calls that give the same whole second and
        // the same full flag send nothing.
        int seconds = Mathf.CeilToInt(left);
        if (seconds == mLastRecoverSeconds && isFull == mLastRecoverFull)
            return;

        mLastRecoverSeconds = seconds;
        mLastRecoverFull = isFull;
        if (mPlayerEnergyRecover != null)
            mPlayerEnergyRecover(seconds, isFull);
    }
    #endregion
}
