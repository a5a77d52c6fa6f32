/*
 * Keeps one pool per prefab name under a shared holder object and lets callers take objects out
 * and put them back, by prefab or by resource path. Paths are loaded as prefabs through
 * ResourceManager. TakeOut creates a pool the first time a prefab is used, and PreInitPool creates
 * one with a requested number of copies made in advance. PutBack finds the pool from the object's
 * name, so pooled objects must keep the name their prefab gave them.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.ObjPool.Core;

namespace Game.ObjPool
{
    /// <summary>
    /// for gameObject，only support gameObject
    /// </summary>
    public class ObjPoolManager : UnitySingleton<ObjPoolManager>
    {
        /// <summary>
        /// Static, so every manager instance puts its per-prefab holders under the same object.
        /// </summary>
        static GameObject m_PoolsHolder;
        /// <summary>
        /// Keyed by prefab name, so two different prefabs with the same name share one pool.
        /// </summary>
        Dictionary<string, ObjectPool> m_PoolDic = new Dictionary<string, ObjectPool>();

        protected override void OnInit()
        {
            m_PoolsHolder = GameObject.Find("[ObjPools]");
            if (m_PoolsHolder == null)
            {
                m_PoolsHolder = new GameObject("[ObjPools]");
            }

            // Hides only the manager's own object in the Hierarchy window; the pools holder stays
            // visible.
            gameObject.hideFlags = HideFlags.HideInHierarchy;
        }

        /// <summary>
        /// 清除所有对象池
        /// </summary>
        public void Clear()
        {
            foreach (var kvp in m_PoolDic)
            {
                kvp.Value.Clear(true);
            }
            m_PoolDic.Clear();
        }

        /// <summary>
        /// 预加载对象池
        /// </summary>
        public void PreInitPool(string prefabPath, int initCount)
        {
            GameObject prefab = LoadPrefab(prefabPath);
            PreInitPool(prefab, initCount);
        }

        public void PreInitPool(GameObject prefab, int initCount)
        {
            // Does nothing when a pool for that name already exists, so a second call never adds
            // more copies.
            if(prefab != null && GetPool(prefab.name) == null)
            {
                CreateNewPool(prefab, true, initCount);
            }
        }

        /// <summary>
        /// PREFAB_PATH是预制件的路径
        /// </summary>
        public GameObject TakeOut(string prefabPath)
        {
            GameObject prefab = LoadPrefab(prefabPath);
            return TakeOut(prefab);
        }

        /// <summary>
        /// 取出
        /// </summary>
        public GameObject TakeOut(GameObject prefab)
        {
            if (prefab != null)
            {
                //获取对象池
                ObjectPool curPool = GetPool(prefab.name);

                if (curPool == null)
                {
                    // Pools created here on demand are made without creating any copies in
                    // advance.
                    curPool = CreateNewPool(prefab, false, 1);
                }

                if (curPool != null)
                {
                    return curPool.Pop();
                }
            }
            return null;
        }
        /// <summary>
        /// 弹回对象
        /// </summary>
        public bool PutBack(GameObject obj)
        {
            return PutBack(obj, null);
        }
        /// <summary>
        /// 弹回对象
        /// </summary>
        public bool PutBack(GameObject obj, string objName)
        {
            if (obj != null)
            {
                if (string.IsNullOrEmpty(objName))
                {
                    objName = obj.name;
                }

                // Removes the 7-character "(Clone)" suffix that Unity's Instantiate adds, so
                // "Bullet(Clone)" maps back to the "Bullet" pool. An object renamed after spawning
                // finds no pool, and the call returns false.
                if (objName.EndsWith("(Clone)"))
                {
                    objName = objName.Remove(objName.Length - 7, 7);
                }

                ObjectPool curPool = GetPool(objName);
                if (curPool != null)
                {
                    return curPool.Push(obj);
                }
            }
            return false;
        }

        ObjectPool GetPool(string objectName)
        {
            if (!string.IsNullOrEmpty(objectName))
            {
                ObjectPool curPool = null;
                if (m_PoolDic.TryGetValue(objectName, out curPool))
                {
                    if (curPool != null)
                    {
                        return curPool;
                    }
                    else
                    {
                        // A key that holds null is removed so the lookup reports no pool;
                        // otherwise the Add in CreateNewPool would throw on the existing key.
                        m_PoolDic.Remove(objectName);
                    }
                }
            }
            return null;
        }

        ObjectPool CreateNewPool(GameObject prefab, bool preInit, int preInitCount = 1)
        {
            if (prefab == null)
            {
                Debug.Log("ObjPoolManager : CreateNewPool() : prefab is null!");
                return null;
            }
            // Each pool gets its own holder named after the prefab, placed under the shared
            // holder, and this holder is passed to the pool as its idle parent.
            GameObject poolHolder = new GameObject("pool_" + prefab.name);
            poolHolder.transform.parent = m_PoolsHolder.transform;

            ObjectPool newPool = new ObjectPool(prefab, 1, poolHolder.transform);
            if (preInit) newPool.Alloc(preInitCount);
            m_PoolDic.Add(prefab.name, newPool);
            return newPool;
        }

        GameObject LoadPrefab(string prefabPath)
        {
            return ResourceManager.Instance.Load<GameObject>(prefabPath);
        }
    }
}
