/*
 * Holds a list of per-stage scene entries in a ScriptableObject asset and offers lookup, listing,
 * creation and removal keyed by stageId. Each GameSceneInfo pairs a stage id with a scene prefab
 * and the skybox, ambient and fog values that ApplySettings writes into Unity's global
 * RenderSettings. CreateScene keeps ids unique and non-negative, but the public list can still be
 * edited directly, so the other methods do not assume unique ids.
 */
using Game;
using UnityEngine;
using Game.Config;
using System.Collections.Generic;
using UnityEngine.Rendering;
using System;

namespace Game.Config
{
    /// <summary>
    /// 关卡场景配置文件.
    /// </summary>
    public class GameSceneConfig : ScriptableObject
    {
        /// <summary>
        /// Both constants name the same asset: this one is relative to a Resources folder and has
        /// no extension, and the next one is the project-relative asset path with the .asset
        /// extension.
        /// </summary>
        public const string pathInResources = "Config/GameSceneConfig";
        public const string pathInAssetDatabase = "Assets/Resources/Config/GameSceneConfig.asset";

        public List<GameSceneInfo> sceneSettingDatas = new List<GameSceneInfo>();

        /// <summary>
        /// 获取指定关卡的数据.
        /// </summary>
        public GameSceneInfo GetSceneData(int stageId)
        {
            // Returns the first entry with a matching id, or null when none matches, so callers
            // must check the result.
            return sceneSettingDatas.Find(x => x.stageId == stageId);
        }

        /// <summary>
        /// 获取所有的关卡id
        /// </summary>
        public int[] GetAllStageId()
        {
            // Ids come back in list order, one per entry, so an empty list gives an empty array.
            int[] ids = new int[sceneSettingDatas.Count];
            for (int i = 0; i < sceneSettingDatas.Count; i++)
            {
                ids[i] = sceneSettingDatas[i].stageId;
            }

            return ids;
        }

        /// <summary>
        /// 获取关卡数量
        /// </summary>
        /// <returns></returns>
        public int GetStageCount()
        {
            return sceneSettingDatas.Count;
        }

        /// <summary>
        /// 添加一个新的关卡，如果已经存在此stageId，返回null
        /// </summary>
        public GameSceneInfo CreateScene(int stageId)
        {
            // Negative ids and ids already present are refused with null, so entries created here
            // keep ids unique.
            if (stageId >= 0 && !ContainsStage(stageId))
            {
                GameSceneInfo info = new GameSceneInfo();
                info.stageId = stageId;
                sceneSettingDatas.Add(info);
                return info;
            }

            return null;
        }

        /// <summary>
        /// 删除关卡
        /// </summary>
        public bool RemoveScene(int stageId)
        {
            // Removes every entry with this id, including duplicates added to the list directly,
            // and returns true when at least one was removed.
            int removeCount = sceneSettingDatas.RemoveAll(x =>
            {
                return x.stageId == stageId;
            });

            return removeCount > 0;
        }

        /// <summary>
        /// 测试关卡是否存在
        /// </summary>
        public bool ContainsStage(int stageId)
        {
            return sceneSettingDatas.Exists(x => x.stageId == stageId);
        }
    }

    [System.Serializable]
    public class GameSceneInfo
    {
        public string stageIdName;
        public int stageId;
        public GameObject scenePrefab;

        //skybox
        public Material skybox;
        //ambient
        public Color ambientSkyColor;
        public Color ambientEquatorColor;
        public Color ambientGroundColor;
        public float ambientIntensity;
        public Color ambientLight;
        public AmbientMode ambientMode;
        //fog
        public bool fogEnable;
        public Color fogColor;
        public float fogDensity;
        public float fogStartDistance;
        public float fogEndDistance;
        public FogMode fogMode;
        
        /// <summary>
        /// 应用该场景的设置.
        /// </summary>
        public void ApplySettings()
        {
            // Every value is copied into global render state, so it applies to the active scene
            // until something overwrites it; fields left at their defaults, such as a null skybox,
            // are written as well.
            RenderSettings.skybox = skybox;
            RenderSettings.ambientSkyColor = ambientSkyColor;
            RenderSettings.ambientEquatorColor = ambientEquatorColor;
            RenderSettings.ambientGroundColor = ambientGroundColor;
            RenderSettings.ambientIntensity = ambientIntensity;
            RenderSettings.ambientLight = ambientLight;
            RenderSettings.ambientMode = ambientMode;
            RenderSettings.fog = fogEnable;
            RenderSettings.fogColor = fogColor;
            RenderSettings.fogDensity = fogDensity;
            RenderSettings.fogStartDistance = fogStartDistance;
            RenderSettings.fogEndDistance = fogEndDistance;
            RenderSettings.fogMode = fogMode;
        }
    }
}
