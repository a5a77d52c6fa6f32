/*
 * Maps game and UI events to audio clip names and lists the Resources folders from which all clips
 * are bulk-loaded when the SoundManager starts. SoundManager looks each constant up by clip name,
 * so every string must match a clip's asset name exactly. Several constants share one clip, such
 * as the three button sounds, so replacing that clip changes all of them.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 路径写到 Resources 文件夹下子目录
    /// </summary>
    public class SoundDefine
    {
        //--------------------------------BGM--------------------------------------
        public const string BGM_Lobby = "GameMusic #2";
        public const string BGM_LevelList = "GameMusic #1";
        /// <summary>
        /// BGM_Game and BGM_Lobby name the same clip.
        /// </summary>
        public const string BGM_Game = "GameMusic #2";

        // ------------------------------UI SOUND------------------------------------
        public const string WinGame = "7Combo #1";
        /// <summary>
        /// LoseGame and FoulCatcall resolve to the same clip.
        /// </summary>
        public const string LoseGame = "FoulCatcall";
        public const string WinGame_Score = "WheelRotate #1";
        public const string GetScore = "GetScore";
        public const string TurnEnd = "TimeEnd #1";
        public const string Star = "Star #1";

        public const string SwitchPage = "DialogSwitch #1";
        public const string NormalButton = "CommonSelect #1";
        public const string OkButton = "CommonSelect #1";
        public const string CancelButton = "CommonSelect #1";

        public const string OpenWindow = "CommonConfirm #1";
        public const string CloseWindow = "CommonClose #1";

        public const string CoinGet = "GetPrize #1";
        public const string Warning = "caution #1";

        public const string Clap = "Clap";
        public const string Clap_1 = "Clap_1";
        public const string Clap_2 = "Clap_2";
        public const string FoulCatcall = "FoulCatcall";
        public const string BuySuccess = "BuySuccess #1";
        public const string Countdown = "Countdown #1";

        /// <summary>
        /// Each entry is passed to Resources.LoadAll relative to a Resources folder. If two folders
        /// hold clips with the same name, only the first is kept and a warning is logged.
        /// </summary>
        public static string[] soundsPaths = {
            "Audio/",
        };
    }
}
