/*
 * Keeps one pool per prefab path and lends out instances of prefabs that carry an IPoolObject
 * component. TakeOut hashes the path to a pool id and creates the pool lazily by loading the
 * prefab through ResourceManager. It then pops an object and stamps its PoolContext with that id
 * and the PutBack delegate, and PutBack later uses the stored id to find the pool again. Grow
 * step, cap and preload count come from the prefab's own IPoolObject component. Each pool's holder
 * GameObject is parented under this singleton's GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.ObjPool.Core;
using System;

namespace Game.ObjPool
{
    /// <summary>
    /// Carried by each lent object so it can find its pool: poolId selects the pool, and putback is
    /// set on TakeOut and cleared on a successful PutBack.
    /// </summary>
    public class PoolContext
    {
        public int poolId;
        public Func<IPoolObject, bool> putback;
    }

    public class PoolManager : UnitySingleton<PoolManager>
    {
        /// <summary>
        /// Set in OnInit; CreateNewPool parents every new holder under it, so no pool may be
        /// created before OnInit has run.
        /// </summary>
        static GameObject m_PoolsHolder;
        Dictionary<int, ObjectPool<IPoolObject>> m_PoolsDic = new Dictionary<int, ObjectPool<IPoolObject>>();

        protected override void OnInit()
        {
            m_PoolsHolder = gameObject;
        }

        /// <summary>
        /// 清除所有对象池
        /// </summary>
        public void Clear()
        {
            // Each pool is cleared before the dictionary is emptied, so later TakeOut calls
            // rebuild pools from their prefabs.
            foreach (var kvp in m_PoolsDic)
            {
                kvp.Value.Clear();
            }
            m_PoolsDic.Clear();
        }

        /// <summary>
        /// 预加载对象池
        /// </summary>
        public void PreInitPool(string prefabPath)
        {
            int poolId = GeneratePoolId(prefabPath);
            // Preloading only happens when no pool exists yet, so a repeat call for the same path
            // does nothing.
            if (GetPool(poolId) == null)
            {
                CreateNewPool(poolId, prefabPath, true);
            }
        }

        /// <summary>
        /// PREFAB_PATH是预制件的路径
        /// </summary>
        public IPoolObject TakeOut(string prefabPath)
        {
            int poolId = GeneratePoolId(prefabPath);
            ObjectPool<IPoolObject> curPool = GetPool(poolId);
            if (curPool == null)
            {
                curPool = CreateNewPool(poolId, prefabPath, false);
            }

            // CreateNewPool returns null when the prefab fails to load or lacks IPoolObject, so
            // TakeOut then returns null rather than throwing.
            if (curPool != null)
            {
                IPoolObject takeOut = curPool.Pop();
                if (takeOut == null)
                {
                    return null;
                }
                // The context object is reused across loans, and its id and putback are rewritten
                // on every TakeOut.
                if (takeOut.poolContext == null)
                {
                    takeOut.poolContext = new PoolContext();
                }
                takeOut.poolContext.poolId = poolId;
                takeOut.poolContext.putback = PutBack;
                return takeOut;
            }
            return null;
        }

        /// <summary>
        /// 弹回对象
        /// </summary>
        public bool PutBack(IPoolObject obj)
        {
            if (obj != null && obj.poolContext != null)
            {
                ObjectPool<IPoolObject> curPool = GetPool(obj.poolContext.poolId);
                if (curPool != null)
                {
                    if(curPool.Push(obj))
                    {
                        // After a successful return the context no longer points back here until
                        // the object is taken out again.
                        obj.poolContext.putback = null;
                        return true;
                    }
                }
            }
            return false;
        }

        ObjectPool<IPoolObject> GetPool(int poolId)
        {
            ObjectPool<IPoolObject> curPool = null;
            if (m_PoolsDic.TryGetValue(poolId, out curPool))
            {
                if (curPool != null)
                {
                    return curPool;
                }
                else
                {
                    // A null entry is dropped, so a later TakeOut can create a fresh pool under
                    // the same id.
                    m_PoolsDic.Remove(poolId);
                }
            }
            return null;
        }

        ObjectPool<IPoolObject> CreateNewPool(int poolId, string prefabPath, bool preInit)
        {
            GameObject prefab = LoadPrefab(prefabPath);
            if(prefab == null)
            {
                Debug.Log(string.Format("PoolManager : CreateNewPool() : prefab is null! prefabPath = {0}", prefabPath));
                return null;
            }
            // GetComponent with an interface type finds a component implementing it, and that
            // component's values size the pool.
            IPoolObject template = prefab.GetComponent<IPoolObject>();
            if(template == null)
            {
                Debug.Log(string.Format("PoolManager : CreateNewPool() : IPoolObject script is null! prefabPath = {0}", prefabPath));
                return null;
            }
            GameObject poolHolder = new GameObject("pool_" + prefab.name);
            poolHolder.transform.parent = m_PoolsHolder.transform;

            ObjectPool<IPoolObject> newPool = new ObjectPool<IPoolObject> (prefab, template.IncreaseCountInPool, poolHolder.transform, template.MaxCountInPool);
            if (preInit) newPool.Alloc (template.PreInitCountInPool);
            m_PoolsDic.Add(poolId, newPool);
            return newPool;
        }

        int GeneratePoolId(string prefabPath)
        {
            if(prefabPath == null)
            {
                throw new System.Exception("PoolManager : GeneratePoolId() : prefabPath == null!");
            }
            // The id is the string's hash code, so the same path text maps to the same pool within
            // a run; a null path throws above instead.
            return prefabPath.GetHashCode();
        }

        GameObject LoadPrefab(string prefabPath)
        {
            return ResourceManager.Instance.Load<GameObject>(prefabPath);
        }
    }
}
