/*
 * Static helpers for the game. They map points, directions and lengths between the main 3D camera
 * and the UI camera, and also cover recursive layer setting, random picks without repeats, file
 * MD5 hashing, StreamingAssets URLs, splitting level numbers, time formatting, star ratings and
 * reflection scans for attributes. The direction and length converters build on
 * TransformWorldPos_To_UIWorldPos: they map two points and measure between them. Each converter
 * returns a fallback value when a camera or the UI root is missing, either zero or its own input.
 */
using System;
using System.Collections.Generic;
using Game.UI;
using UnityEngine;
using System.Security.Cryptography;
using System.Reflection;
using System.IO;

namespace Game
{
    public static class GameUtil
    {
        /// <summary>
        /// 屏幕点是否在了UI范围
        /// </summary>
        public static bool IsScreenPointInUI(Vector2 screenPos)
        {
            // Delegates entirely to the UICamera raycast against UI colliders at the given screen
            // position.
            return UICamera.Raycast(screenPos);
        }

        /// <summary>
        /// 将世界坐标点转为UI世界坐标
        /// </summary>
        /// <param name="worldPos">3D世界坐标</param>
        public static Vector3 TransformWorldPos_To_UIWorldPos(Vector3 worldPos)
        {
            Camera mainCamera = Camera.main;  //游戏主相机,用于渲染3D物体
            Camera uiCamera = UICamera.currentCamera; //用于渲染UI
            // UICamera.currentCamera can be null outside UI event handling. In that case the
            // camera is taken from the UICamera found under the UIManager root, if a root exists.
            if (uiCamera == null)
            {
                UIRoot root = UIManager.InstanceNotAutoCreate == null ? null : UIManager.InstanceNotAutoCreate.Root;
                if (root != null)
                {
                    UICamera uiCam = root.GetComponentInChildren<UICamera>();
                    if (uiCam != null)
                    {
                        uiCamera = uiCam.transform.GetComponent<Camera>();
                    }
                }
            }

            if (mainCamera != null && uiCamera != null)
            {
                Vector3 worldToScreen = mainCamera.WorldToScreenPoint(worldPos);   //将3D世界坐标转换到屏幕坐标
                // Depth is cleared so the screen point lies on the UI camera plane instead of at
                // the 3D depth of the world point.
                worldToScreen.z = 0;
                Vector3 screenToUI = uiCamera.ScreenToWorldPoint(worldToScreen);  //将屏幕坐标转换到UI世界坐标
                // The z is zeroed again so the result lies on the flat UI plane.
                screenToUI.z = 0;
                return screenToUI;
            }

            // If either camera is missing, the origin is returned, so callers cannot tell this
            // case apart from a real result at zero.
            return Vector3.zero;
        }

        /// <summary>
        /// 将世界坐标方向转为UI世界坐标方向
        /// </summary>
        /// <param name="worldDir">世界方向</param>
        public static Vector3 TransformWorldVector_To_UIWorldVector(Vector3 worldDir)
        {
            Transform uiRoot = UIManager.InstanceNotAutoCreate == null ? null : UIManager.InstanceNotAutoCreate.Root.transform;
            if (Camera.main != null && uiRoot != null)
            {
                Vector3 wp1 = Vector3.zero; //起始坐标点
                // The direction is normalized, so the result reflects orientation only, and its UI
                // magnitude depends on the camera projection.
                Vector3 wp2 = wp1 + worldDir.normalized;//结束坐标点

                //将世界坐标转换到UI世界坐标
                Vector3 sp1 = TransformWorldPos_To_UIWorldPos(wp1);
                Vector3 sp2 = TransformWorldPos_To_UIWorldPos(wp2);

                // Only the difference of the two mapped points is returned, not a normalized
                // vector. If both mapped points fell back to zero, the result is zero.
                return sp2 - sp1; //计算两个坐标的方向
            }

            return Vector3.zero;
        }

        /// <summary>
        /// 求世界长度相对应的UI长度
        /// </summary>
        public static float WorldLength_To_UILength(float worldLength)
        {
            Transform uiRoot = UIManager.InstanceNotAutoCreate == null ? null : UIManager.InstanceNotAutoCreate.Root.transform;
            if (Camera.main != null && uiRoot != null)
            {
                Vector3 wp1 = Vector3.zero; //起始坐标点
                // The length is measured along world X starting at the world origin, so under a
                // perspective camera the result depends on that placement.
                Vector3 wp2 = wp1 + Vector3.right * worldLength;//结束坐标点

                //将世界坐标转换到UI世界坐标
                Vector3 sp1 = TransformWorldPos_To_UIWorldPos(wp1);
                Vector3 sp2 = TransformWorldPos_To_UIWorldPos(wp2);

                // Moving both points into the UI root's local space makes the distance come out in
                // root-local units instead of UI world units.
                sp1 = uiRoot.InverseTransformPoint(sp1);
                sp2 = uiRoot.InverseTransformPoint(sp2);

                return Vector3.Distance(sp1, sp2);
            }

            // Without a main camera or UI root, the world length is returned unchanged.
            return worldLength;
        }

        /// <summary>
        /// 求UI长度相对应的世界长度
        /// </summary>
        public static float UILength_To_WorldLength(float uiLength)
        {
            Transform uiRoot = UIManager.InstanceNotAutoCreate == null ? null : UIManager.InstanceNotAutoCreate.Root.transform;
            if (uiRoot != null)
            {
                Vector3 sp1 = Vector3.zero; //起始坐标点
                // This goes from root-local UI units to UI world space through the root transform
                // only. The main camera is not involved.
                Vector3 sp2 = sp1 + Vector3.right * uiLength;//结束坐标点

                //将UI坐标转换到世界坐标
                Vector3 wp1 = uiRoot.TransformPoint(sp1);
                Vector3 wp2 = uiRoot.TransformPoint(sp2);

                return Vector3.Distance(wp1, wp2);
            }

            // Without a UI root, the length is returned unchanged.
            return uiLength;
        }

        public static void SetLayerDeep(Transform target, string layerName)
        {
            // A null or empty layer name leaves the hierarchy untouched.
            if (!string.IsNullOrEmpty(layerName))
            {
                SetLayerDeep(target, LayerMask.NameToLayer(layerName));
            }
        }

        public static void SetLayerDeep(Transform target, int layer)
        {
            if (target != null)
            {
                target.gameObject.layer = layer;

                // The target is set first, then each child depth-first, so the whole subtree ends
                // on the same layer.
                for (int i = 0; i < target.childCount; i++)
                {
                    Transform child = target.GetChild(i);
                    SetLayerDeep(child, layer);
                }
            }
        }

        /// <summary>
        /// 从一个对象列表中随机抽取若干不同的对象
        /// </summary>
        /// <param name="totalForRandom">用于抽取的数组</param>
        /// <param name="randomCount">抽取个数</param>
        /// <param name="includeSame">允许抽取出相同的实例</param>
        public static T[] RandomFromList<T>(T[] totalForRandom, int randomCount, bool includeSame = false)
        {
            // A null array becomes a null list, which leads the list overload to return null.
            List<T> list = totalForRandom == null ? null : new List<T>(totalForRandom);
            return RandomFromList(list, randomCount, includeSame);
        }

        /// <summary>
        /// 从一个对象列表中随机抽取若干不同的对象
        /// </summary>
        /// <param name="totalForRandom">用于抽取的列表</param>
        /// <param name="randomCount">抽取个数</param>
        /// <param name="includeSame">允许抽取出相同的实例</param>
        public static T[] RandomFromList<T>(List<T> totalForRandom, int randomCount, bool includeSame = false)
        {
            // The request is refused (null) if the list is null or asks for more items than it
            // has, even when repeats are allowed. A count of 0 yields an empty array.
            if (totalForRandom != null && randomCount <= totalForRandom.Count)
            {
                //抽取结果
                T[] result = new T[randomCount];
                // Picks are taken from a copy, so removing drawn items never changes the caller's
                // list.
                totalForRandom = new List<T>(totalForRandom);

                for (int i = 0; i < randomCount; i++)
                {
                    //随机抽取
                    int index = UnityEngine.Random.Range(0, totalForRandom.Count);
                    result[i] = totalForRandom[index];
                    if (!includeSame)
                    {
                        //如果抽取出来的结果不允许存在两个相同实例
                        //那么就要在随机池中剔除，从而避免再随机到同样的实例
                        totalForRandom.RemoveAt(index);
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// 计算文件的MD5
        /// </summary>
        public static string ComputeMD5FromFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            if (!File.Exists(filePath))
            {
                return null;
            }

            // The stream and hasher are released in the finally block on both success and failure.
            FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            string returnMD5 = null;
            try
            {
                byte[] retVal = md5.ComputeHash(file);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits, so MD5's 16 bytes give a
                    // 32-character string.
                    sb.Append(retVal[i].ToString("x2"));
                }

                returnMD5 = sb.ToString();
            }
            catch (System.Exception ex)
            {
                // Any hashing error is rethrown as a plain Exception that carries only the
                // original message.
                throw new System.Exception("ComputeMD5FromFile() failed, error: " + ex.Message);
            }
            finally
            {
                md5.Clear();
                file.Close();
            }

            return returnMD5;
        }

        /// <summary>
        /// 得到路径StreamingAssets
        /// </summary>
        public static string GetStreamingAssetsPathForWWW()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    // On iOS the StreamingAssets files sit under the Raw folder of the app data
                    // path.
                    return  "file://" + Application.dataPath + "/Raw/";
                case RuntimePlatform.Android:
                    // On Android they live inside the APK, so the URL uses the jar:file scheme
                    // with the !/assets/ entry path.
                    return "jar:file://" + Application.dataPath + "!/assets/";
                default:
                    return "file://" + Application.streamingAssetsPath + "/";
            }
        }

		public static void GetLevelNumberInfo(int levelId, out int stage, out int subIndex)
		{
			// IDs start at 10001 and run in groups of 8. For example, 10001 gives stage 1, and
			// 10009 gives stage floor(8/8)+1 = 2.
			stage = Mathf.FloorToInt((levelId - 10000 - 1) / 8f) + 1;
			// This is the 1-based position within the group of 8. For example, 10008 gives 7%8+1 =
			// 8, and 10009 gives 8%8+1 = 1.
			subIndex = (levelId - 10000 - 1) % 8 + 1;
		}

        public static string TimeSecondsToString(int totalSeconds, bool includeZeroHour = false)
        {
            // Negative input is clamped to 0, which gives "00:00".
            totalSeconds = Mathf.Max(0, totalSeconds);
			int hour = totalSeconds / 3600;
            // Minutes are the remainder after whole hours. For example, 3725 gives hour 1, min
            // 62-60 = 2 and second 5, which formats as "01:02:05".
            int min = totalSeconds / 60 - hour * 60;
			int second = totalSeconds % 60;

			// The hour field appears only when non-zero or forced. For example, 125 formats as
			// "02:05".
			if(hour != 0 || includeZeroHour)
			{
				return string.Format("{0}:{1}:{2}", hour.ToString("D2"), min.ToString("D2"), second.ToString("D2"));
			}
			else
			{
				return string.Format("{0}:{1}", min.ToString("D2"), second.ToString("D2"));
			}
        }

        /// <summary>
        /// 根据关卡ID和分数计算出星星数量
        /// </summary>
        public static int CalculateStarCount(int levelId, int score)
        {
            int result = 0;
            if (DataMgr.Instance != null)
            {
                LevelSetInfoDetail levelSetInfo = DataMgr.Instance.GameLevelSetInfo.GetLevelSetInfoDetail(levelId);
                // Thresholds are checked from highest to lowest, so the first one the score
                // reaches sets the count. A score below all three leaves 0, as does a missing
                // DataMgr.
                if (score >= levelSetInfo.LevelStar3Point)
                {
                    result = 3;
                }
                else if (score >= levelSetInfo.LevelStar2Point)
                {
                    result = 2;
                }
                else if (score >= levelSetInfo.LevelStar1Point)
                {
                    result = 1;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取所有class type以及对应的附带了指定attribute实例
        /// </summary>
        public static Dictionary<Type, Att> GetAllTypeWithAttribute<Att>() where Att : Attribute
        {
            Dictionary<Type, Att> result = new Dictionary<Type, Att>();

            // Every type in every loaded assembly is scanned, so the cost grows with the size of
            // the whole application.
            Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();

            foreach (Assembly asm in asms)
            {
                Type[] types = asm.GetTypes();

                foreach (Type type in types)
                {
                    // Passing true also finds the attribute when it is inherited from a base
                    // class.
                    object[] atts = type.GetCustomAttributes(typeof(Att), true);
                    if (atts != null && atts.Length > 0)
                    {
                        for (int i = 0; i < atts.Length; i++)
                        {
                            Att attItem = atts[i] as Att;
                            if (attItem != null)
                            {
                                result.Add(type, attItem);
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
