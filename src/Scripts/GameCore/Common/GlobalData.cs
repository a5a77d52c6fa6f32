/*
 * Process-wide game settings and flags. Properties read and write PlayerPrefs ints, with a missing
 * key read as 1 and so as true, which keeps them across launches; plain static fields and
 * constants are in-memory and return to their initial values on each launch.
 */
using UnityEngine;
using Game;
using Game.MsgEvent;

namespace Game
{
public static class GlobalData
{
    /// <summary>
    /// 是否应该在Pvp对战中播放引导，避免多次播放引导
    /// </summary>
    public static bool ShouldPlayGuideWhenPvP
    {
        get
        {
            // Only exactly 1 reads as true; any other stored value reads as false.
            int flag = PlayerPrefs.GetInt("guide_ShouldPlayGuideWhenPvP", 1);
            return flag == 1;
        }
        set
        {
            PlayerPrefs.SetInt("guide_ShouldPlayGuideWhenPvP", value ? 1 : 0);
        }
    }

	/// <summary>
    /// 评论提醒对话框出现的关卡
	/// </summary>
	public const int comment_remaind_levelId = 10008;
    /// <summary>
    /// In-memory only, so it is false again after every launch.
    /// </summary>
    public static bool showRemindDialogWhenGameGoBackground = false;

	/// <summary>
	/// 广告启用的关卡id和play vs
	/// </summary>
	public const int advertisement_enable_levelId = 10010;//从第10关开始
	public const int advertisement_enable_play_vs = 10;//每10局插一次屏

	/// <summary>
	/// 整个游戏App是否正在视频广告中，不包含插屏广告
	/// </summary>
	public static bool isIn_AdvertisementVideo = false;
	/// <summary>
	/// Kept apart from isIn_AdvertisementVideo, which covers video ads only.
	/// </summary>
	public static bool isIn_InterstitialAD = false;

	/// <summary>
	/// 最近一次看了插屏广告的时间
	/// </summary>
	public static float lastTime_PlayInterstitialAD = -1;

    /// <summary>
    /// BGM音乐开关
    /// ture：开启，false：关闭
    /// </summary>
    private const string SaveKey_BGM = "setting_bgm";
    public static bool IsBGMEnable
    {
        get
        {
            // Defaults to 1 when never set, so music starts enabled on a fresh install.
            int flag = PlayerPrefs.GetInt(SaveKey_BGM, 1);
            return flag == 1;
        }
        set
        {
            PlayerPrefs.SetInt(SaveKey_BGM, value ? 1 : 0);
        }
    }

    /// <summary>
    /// 音效开关
    /// ture：开启，false：关闭
    /// </summary>
    private const string SaveKey_Sound = "setting_sound";
    public static bool IsSoundEnable
    {
        get
        {
            // Same default as IsBGMEnable: sound is on until turned off.
            int flag = PlayerPrefs.GetInt(SaveKey_Sound, 1);
            return flag == 1;
        }
        set
        {
            PlayerPrefs.SetInt(SaveKey_Sound, value ? 1 : 0);
        }
    }

    /// <summary>
    /// 最近玩的，进入游戏战斗的关卡Id
    /// </summary>
	public static int last_played_levelId = 10001;

    /// <summary>
    /// 最近通关的关卡id
    /// </summary>
    public static int last_passed_levelId = -1;

    /// <summary>
    /// 菜谱界面游戏模式，用于玩家引导
    /// </summary>
    public static GameMode PvPGuideMode = GameMode.PlayWithAI;

    /// <summary>
    /// No initializer, so it holds the enum's default value until assigned.
    /// </summary>
    public static GameMode playMode;
}
}
