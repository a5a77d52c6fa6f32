/*
 * Loads level definitions from level.json under streaming assets, using a coroutine on
 * CoroutineController, parses them into a list of LevelInfo and indexes them by id. Ids below
 * 90000 go to the regular table and all others to the PvP table, and every entry also goes into
 * the combined table. GetLevelData reads the combined table, but the id list, count and existence
 * checks see regular levels only. IsDone becomes true once the request ends, so callers should
 * wait for it before querying.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using Game;

using JsonUtil;

namespace Game
{
    /// <summary>
    /// 统一管理Data里的数据配置
    /// </summary>
    public class DataInfoManager : Singleton<DataInfoManager>
    {
        public DataInfoManager()
        {
        }

        private Dictionary<int, LevelInfo>  m_LevelDic = new Dictionary<int, LevelInfo>();
        /// <summary>
        /// PVP专用的Level信息
        /// </summary>
        private Dictionary<int, LevelInfo>  m_PvPLevelDic = new Dictionary<int, LevelInfo>();

        /// <summary>
        /// 全部Level数据
        /// </summary>
        private Dictionary<int, LevelInfo>  m_AllLevelDic = new Dictionary<int, LevelInfo>();

        public bool IsDone
        {
            get;
            private set;
        }

        protected override void OnInit()
        {
            this.IsDone = false;
            this.LoadData();
        }

        private void LoadData()
        {
            string __file = GameUtil.GetStreamingAssetsPathForWWW() + "Data/level.json";
            CoroutineController.Instance.StartCoroutine(this._Load(__file, () =>
            {
                this.IsDone = true;
            }));
        }
        private IEnumerator _Load(string path, Action onComplete)
        {
            WWW __www = new WWW(path);
            yield return __www;

            // If the request reports an error, nothing is parsed, yet onComplete still runs, so
            // IsDone becomes true while the tables stay empty.
            if (__www.error == null) {
                this.ParseData(__www.bytes);
            }

            __www.Dispose();
            if (onComplete != null) {
                onComplete();
            }
        }
        private void ParseData(byte[] bytes)
        {
            // bom处理兼容
            List<LevelInfo> __listLevelInfo = null;
            UTF8Encoding __ut8WithoutBom = new UTF8Encoding(false);
            // The first attempt parses the bytes as they are. If the parser throws, the second
            // attempt drops the first three bytes, the size of a UTF-8 byte order mark, because
            // GetString keeps that mark as a leading character.
            try
            {
                string s1 = __ut8WithoutBom.GetString(bytes);
                __listLevelInfo = JsonHelper.ToObject<List<LevelInfo>>(s1);
            }
            catch
            {
                string s2 = __ut8WithoutBom.GetString(bytes, 3, bytes.Length - 3);
                __listLevelInfo = JsonHelper.ToObject<List<LevelInfo>>(s2);
            }
            if (__listLevelInfo != null)
            {
                foreach(LevelInfo li in __listLevelInfo)
                {
                    if (li.id < 90000)
                    {
                        // Dictionary.Add throws on a repeated id, which stops the loop and leaves
                        // the remaining entries unindexed.
                        m_LevelDic.Add(li.id, li);
                    }
                    else
                    {
                        m_PvPLevelDic.Add(li.id, li);
                    }

                    m_AllLevelDic.Add(li.id, li);
                }
            }
        }

        /// <summary>
        /// 获取指定id的 关卡数据
        /// 注意，返回的是Clone，而不是总读取同一个Model
        /// </summary>
        public LevelInfo GetLevelData(int levelId, bool fillAllDataInRunTimeForPlay = false)
        {
            LevelInfo __level = null;
            if (m_AllLevelDic.TryGetValue(levelId, out __level))
            {
                // The cue fields are overridden only when all three conditions hold and a level
                // set detail exists for the id; otherwise the stored entry is returned as a plain
                // clone.
                if (fillAllDataInRunTimeForPlay &&
                    Application.isPlaying &&
                    DataMgr.Instance != null
                   )
                {
                    var __levelSetDetail = DataMgr.Instance.GameLevelSetInfo.GetLevelSetInfoDetail(__level.id);
                    if (__levelSetDetail != null)
                    {
                        __level = __level.Clone();
                        __level.CueRound = 1;
                        __level.Cuetime = __levelSetDetail.LevelTimeMax;
                        __level.CueNumber = __levelSetDetail.LevelCueMax;
                        __level.CueScore = 0;
                    }
                }
                // Both paths return a Clone rather than the stored instance; in the filled case
                // the already-cloned copy is cloned once more.
                return __level.Clone();
            }
            return null;
        }
        public int[] GetAllLevelIds()
        {
            var __levelIds = new List<int>(m_LevelDic.Keys);
            return __levelIds.ToArray();
        }
        public int GetLevelCount()
        {
            return m_LevelDic.Count;
        }
        /// <summary>
        /// Example: a PvP id such as 90001 returns false here, even though GetLevelData(90001)
        /// finds it in the combined table.
        /// </summary>
        public bool IsLevelExist(int levelId)
        {
            return m_LevelDic.ContainsKey(levelId);
        }
    }
}
