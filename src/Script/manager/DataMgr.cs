/*
 * The central store for config tables and the one PlayerInfo instance. The level, word and global
 * tables load lazily the first time their properties are read. InitGameData loads the player
 * table, forces the three lazy tables to load, records the realtime clock and resets the player to
 * initial values, and after that Update drives energy recovery every frame. GetNowTime relies on
 * the recorded clock, so it is only meaningful after InitGameData has run.
 */
using Game;
using System;
using UnityEngine;

/// <summary>
/// 游戏数据管理：配置表和玩家数据
/// </summary>
public class DataMgr : UnitySingleton<DataMgr>
{
    /// <summary>
    /// Created once and never replaced, because OnInit registers this instance's methods as message
    /// listeners before any save is loaded.
    /// </summary>
    private PlayerInfo mGamePlayerInfo = new PlayerInfo();
    private PlayerSetInfo mPlayerSetInfo;
    private LevelSetInfo mGameLevelSetInfo;
    private WordInfo mGameWordInfo;
    private GlobalInfo mGameGlobalInfo;

    private bool mIsGameDataInit = false;
    private float mLoginRealtime;

    /// <summary>
    /// 玩家数据（监听者会先于InitGameData注册事件，实例不可替换）
    /// </summary>
    public PlayerInfo GamePlayerInfo
    {
        get { return mGamePlayerInfo; }
    }

    /// <summary>
    /// 当前关卡
    /// </summary>
    public LevelInfo GameLevelInfo
    {
        get { return mGameLevelInfo; }
        set
        {
            // Entering a level with an id below 90000 discards any saved mid-level progress. Ids
            // of 90000 and above, or null, keep it.
            mGameLevelInfo = value;
            //进入关卡后，之前中途退出的关卡进度作废
            if (value != null && value.id < 90000)
                mGamePlayerInfo.SetContinueLevel(null);
        }
    }
    private LevelInfo mGameLevelInfo;

    /// <summary>
    /// 关卡设置表
    /// </summary>
    public LevelSetInfo GameLevelSetInfo
    {
        get
        {
            if (mGameLevelSetInfo == null)
                mGameLevelSetInfo = LevelSetInfo.Load("Data/levelset");
            return mGameLevelSetInfo;
        }
    }

    /// <summary>
    /// 多语言文字表
    /// </summary>
    public WordInfo GameWordInfo
    {
        get
        {
            if (mGameWordInfo == null)
                mGameWordInfo = WordInfo.Load("Data/word");
            return mGameWordInfo;
        }
    }

    /// <summary>
    /// 全局配置表
    /// </summary>
    public GlobalInfo GameGlobalInfo
    {
        get
        {
            if (mGameGlobalInfo == null)
                mGameGlobalInfo = GlobalInfo.Load("Data/global");
            return mGameGlobalInfo;
        }
    }

    protected override void OnInit()
    {
        DontDestroyOnLoad(this.gameObject);
        // Game-end messages go to the player data. A manual quit stores whatever
        // GameResponse.SaveProgress returns as the level to continue.
        Game.MsgEvent.MessageCenter.Instance.AddListener("OnGameEnd", mGamePlayerInfo.OnGameEndMsg);
        //中途退出关卡时保存进度，下次打开关卡列表时询问是否继续
        Game.MsgEvent.MessageCenter.Instance.AddListener("OnGameManualQuit", msg => mGamePlayerInfo.SetContinueLevel(UnitySingleton<GameResponse>.Instance.SaveProgress()));
    }

    /// <summary>
    /// 读取配置表，玩家数据设为初始值（之后若有存档，由DataMaster覆盖）
    /// </summary>
    public void InitGameData()
    {
        mPlayerSetInfo = PlayerSetInfo.Load("Data/player");
        // These locals are unused; reading the properties just forces the lazy tables to load now
        // rather than on first use.
        var levelSetInfo = GameLevelSetInfo;
        var wordInfo = GameWordInfo;
        var globalInfo = GameGlobalInfo;

        mLoginRealtime = Time.realtimeSinceStartup;
        mGamePlayerInfo.InitPlayerInfo(mPlayerSetInfo);
        mIsGameDataInit = true;
    }

    /// <summary>
    /// 当前时间：登录时刻加上游戏运行时间
    /// </summary>
    public DateTime GetNowTime()
    {
        DateTime loginTime = UnitySingleton<GameMgr>.Instance.LoginGameTime;
        // realtimeSinceStartup ignores timeScale. For example, a login time of 12:00:00,
        // mLoginRealtime of 5.0 and a current realtime of 65.0 give 12:01:00.
        return loginTime.AddSeconds(Time.realtimeSinceStartup - mLoginRealtime);
    }

    void Update()
    {
        // Energy recovery waits until the player data and the login clock have been set by
        // InitGameData.
        if (mIsGameDataInit)
        {
            mGamePlayerInfo.UpdateEnergyRecover(GetNowTime());
        }
    }
}
