/*
 * Holds a window's object pools, one per prefab, keyed by the prefab object's hash code and
 * parented under a "[UIPoolSet]" child of the window. TakeOut finds the pool or creates it lazily,
 * pops an instance, and stamps its PoolContext with the pool id and this set's PutBack; PutBack
 * later uses that id to return the instance. PreInitPool creates a pool ahead of time and fills
 * it, and Clear empties and forgets every pool.
 */
using Game.ObjPool;
using Game.ObjPool.Core;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI.Core
{
    /// <summary>
    /// 窗口对象池组
    /// </summary>
    public class UIPoolSet
    {
        private GameObject m_PoolsHolder = null;
        private Dictionary<int, ObjectPool<IPoolObject>> m_PoolsDic = new Dictionary<int, ObjectPool<IPoolObject>>();

        public UIPoolSet(BaseWindow window)
        {
            m_PoolsHolder = new GameObject("[UIPoolSet]");
            // SetParent with worldPositionStays false keeps the holder at the window's local
            // origin.
            m_PoolsHolder.transform.SetParent(window.transform, false);
        }

        public void Clear()
        {
            foreach (var kvp in m_PoolsDic)
            {
                // The holder GameObject and its per-pool children stay in place; after Clear,
                // PutBack fails for objects taken earlier because their pool id is no longer
                // found.
                kvp.Value.Clear(true);
            }
            m_PoolsDic.Clear();
        }


        /// <summary>
        /// 预初始化对象池
        /// </summary>
        public void PreInitPool(string prefabPath)
        {
            var prefab = LoadPrefab(prefabPath);
            PreInitPool(prefab);
        }

        /// <summary>
        /// 预初始化对象池
        /// </summary>
        public void PreInitPool(GameObject prefab)
        {
            if (prefab != null)
            {
                var poolId = GeneratePoolId(prefab);
                // An existing pool is left alone, so repeated calls do not allocate more
                // instances.
                if (GetPool(poolId) == null)
                {
                    CreateNewPool(poolId, prefab, true);
                }
            }
        }


        /// <summary>
        /// 从对象池取出预制体实例
        /// </summary>
        public IPoolObject TakeOut(string prefabPath)
        {
            var prefab = LoadPrefab(prefabPath);
            return TakeOut(prefab);
        }
        
        /// <summary>
        /// 从对象池取出预制体实例
        /// </summary>
        public IPoolObject TakeOut(GameObject prefab)
        {
            if (prefab != null)
            {
                var poolId = GeneratePoolId(prefab);
                var pool = GetPool(poolId);
                if (pool == null)
                {
                    // Pools created here skip preallocation; CreateNewPool returns null when the
                    // prefab lacks an IPoolObject component, and TakeOut then returns null.
                    pool = CreateNewPool(poolId, prefab);
                }

                if (pool != null)
                {
                    var poolObj = pool.Pop();
                    // An existing context is reused, and its pool id and putback delegate are
                    // overwritten each time the object is taken out.
                    if (poolObj.poolContext == null)
                    {
                        poolObj.poolContext = new PoolContext();
                    }
                    poolObj.poolContext.poolId = poolId;
                    poolObj.poolContext.putback = this.PutBack;

                    return poolObj;
                }
            }

            return null;
        }

        /// <summary>
        /// 把实例归还对象池
        /// </summary>
        public bool PutBack(IPoolObject obj)
        {
            if (obj != null && obj.poolContext != null)
            {
                var pool = GetPool(obj.poolContext.poolId);
                if (pool != null)
                {
                    if (pool.Push(obj))
                    {
                        // putback is cleared after a successful push and set again by the next
                        // TakeOut; the method returns false when there is no context, the pool is
                        // gone or Push refuses.
                        obj.poolContext.putback = null;
                        return true;
                    }
                }
            }

            return false;
        }



        private ObjectPool<IPoolObject> GetPool(int poolId)
        {
            ObjectPool<IPoolObject> pool = null;
            if (m_PoolsDic.TryGetValue(poolId, out pool))
            {
                // A null entry is removed so the next request creates a fresh pool.
                if (pool != null)
                {
                    return pool;
                }
                else
                {
                    m_PoolsDic.Remove(poolId);
                }
            }

            return null;
        }

        private ObjectPool<IPoolObject> CreateNewPool(int poolId, GameObject prefab, bool preInit = false)
        {
            if (prefab == null)
            {
                Debug.Log(string.Format("UIPoolSet : CreateNewPool() : prefab is null!"));
                return null;
            }

            // The prefab's IPoolObject component supplies the pool's growth step, maximum size and
            // preallocation count.
            var comp = prefab.GetComponent<IPoolObject>();
            if (comp == null)
            {
                Debug.Log(string.Format("UIPoolSet : CreateNewPool() : IPoolObject script is null! prefab = {0}", prefab));
                return null;
            }

            // Each pool's instances are kept under their own child of the holder, named after the
            // prefab.
            var poolParentTrans = new GameObject("pool_" + prefab.name).transform;
            poolParentTrans.parent = m_PoolsHolder.transform;

            var newPool = new ObjectPool<IPoolObject>(prefab.gameObject, comp.IncreaseCountInPool, poolParentTrans, comp.MaxCountInPool);
            if (preInit)
            {
                newPool.Alloc(comp.PreInitCountInPool);
            }

            m_PoolsDic.Add(poolId, newPool);

            return newPool;
        }


        /// <summary>
        /// 通过对象获得池Id
        /// </summary>
        private int GeneratePoolId(object obj)
        {
            if (obj == null)
            {
                throw new Exception("UIPoolSet : GeneratePoolId() : obj == null!");
            }
            // The same prefab object always yields the same id, so every call with that prefab
            // reaches the same pool.
            return obj.GetHashCode();
        }

        /// <summary>
        /// 从资源路径获取界面预制体
        /// </summary>
        private GameObject LoadPrefab(string prefabPath)
        {
            return UnitySingleton<ResourceManager>.Instance.Load<GameObject>(prefabPath);
        }
    }
}
