/*
 * Static shortcuts that hand preloading, taking out and putting back of pooled GameObjects to the
 * ObjPoolManager singleton, by prefab or by prefab path. Push alone reads InstanceNotAutoCreate
 * and returns false when it is null, instead of going through UnitySingleton like the other calls.
 */
using Game.ObjPool;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 对象池辅助类
    /// </summary>
    public static class PoolHelper
    {
        #region api

        /// <summary>
        /// 对象预加载
        /// </summary>
        public static void PreLoad(GameObject prefab, int count) { UnitySingleton<ObjPoolManager>.Instance.PreInitPool(prefab, count); }
        /// <summary>
        /// Same as the prefab overload, but the prefab is named by a path string that is passed on
        /// unchanged.
        /// </summary>
        public static void PreLoad(string prefabPath, int count) { UnitySingleton<ObjPoolManager>.Instance.PreInitPool(prefabPath, count); }

        /// <summary>
        /// 从对象池取出一个对象
        /// </summary>
        public static GameObject Pop(GameObject prefab) { return UnitySingleton<ObjPoolManager>.Instance.TakeOut(prefab); }
        /// <summary>
        /// Path-based counterpart of the prefab Pop.
        /// </summary>
        public static GameObject Pop(string prefabPath) { return UnitySingleton<ObjPoolManager>.Instance.TakeOut(prefabPath); }

        /// <summary>
        /// 放回对象池
        /// </summary>
        public static bool Push(GameObject obj) { return ObjPoolManager.InstanceNotAutoCreate != null && ObjPoolManager.InstanceNotAutoCreate.PutBack(obj); }

        #endregion
    }
}  
