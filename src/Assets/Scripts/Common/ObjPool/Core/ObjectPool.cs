/*
 * Keeps GameObject instances made from one prefab for reuse, so callers take and return them
 * instead of instantiating and destroying them. Each pooled instance sits in either the idle list
 * (inactive, under the idle parent) or the in-use list (active). Pop moves one from idle to in
 * use, growing the pool first when idle is empty, and Push moves it back. Alloc creates idle
 * instances within the optional cap, and Clear destroys every instance, including those callers
 * still hold.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Game.ObjPool.Core
{
    /// <summary>
    /// for gameObject，only support gameObject
    /// </summary>
    public class ObjectPool
    {
        GameObject m_Prefab;
        int m_IncreaseCount;
        int m_MaxCount;
        Transform m_IdleParent;
        List<GameObject> m_IdleList = new List<GameObject>();
        List<GameObject> m_UsingList = new List<GameObject>();

        /// <summary>
        /// Negative counts are clamped to 0. A maxCount of 0 means no cap, and an increaseCount of
        /// 0 means Pop never grows the pool and returns null once idle is empty.
        /// </summary>
        public ObjectPool(GameObject prefab, int increaseCount, Transform idleParent = null, int maxCount = 0)
        {
            m_Prefab = prefab;
            m_IncreaseCount = increaseCount <= 0 ? 0 : increaseCount;
            m_IdleParent = idleParent;
            m_MaxCount = maxCount <= 0 ? 0 : maxCount;
        }

        /// <summary>
        /// 申请对象
        /// </summary>
        public void Alloc(int allocCount)
        {
            if (m_MaxCount > 0)
            {
                //检查Alloc数量
                int curCount = Count;
                if (curCount >= m_MaxCount)
                {
                    return;
                }
                else if (curCount + allocCount > m_MaxCount)
                {
                    // The cap counts idle and in-use objects together: with a cap of 10, 8
                    // existing and a request of 5, allocCount drops to 2.
                    allocCount = m_MaxCount - curCount;
                }
            }

            for (int i = 0; i < allocCount; ++i)
            {
                GameObject obj = UnityEngine.Object.Instantiate(this.m_Prefab) as GameObject;
                if (obj != null)
                {
                    // Passing false keeps the prefab's local transform under the idle parent; a
                    // null idle parent puts the instance at the scene root.
                    obj.transform.SetParent(m_IdleParent, false);
                    obj.SetActive(false);
                    this.m_IdleList.Add(obj);
                }
            }
        }

        /// <summary>
        /// 取出
        /// </summary>
        public GameObject Pop()
        {
            if (this.m_IdleList.Count == 0 && m_IncreaseCount > 0)
            {
                // Alloc applies the cap, so at the cap the idle list stays empty and Pop returns
                // null.
                this.Alloc(m_IncreaseCount);
            }
            if (this.m_IdleList.Count > 0)
            {
                GameObject obj = this.m_IdleList[0];
                this.m_UsingList.Add(obj);
                this.m_IdleList.Remove(obj);
                obj.SetActive(true);
                return obj;
            }
            return null;
        }

        /// <summary>
        /// 弹回
        /// </summary>
        public bool Push(GameObject obj)
        {
            // Only objects this pool handed out and still in use are accepted, so pushing the same
            // object twice, or a foreign one, returns false and changes nothing.
            if (obj != null && this.m_UsingList.Exists(x => x == obj))
            {
                obj.SetActive(false);
                obj.transform.SetParent(m_IdleParent, false);
                this.m_IdleList.Add(obj);
                this.m_UsingList.Remove(obj);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 清除对象池
        /// </summary>
        public void Clear(bool deleteHolderObject = false)
        {
            // In-use objects are destroyed too; the null checks skip entries already destroyed
            // elsewhere.
            for (int i = 0; i < m_IdleList.Count; ++i)
            {
                GameObject obj = m_IdleList[i];
                if (obj != null)
                {
                    UnityEngine.Object.DestroyImmediate(obj);
                }
            }
            for (int j = 0; j < m_UsingList.Count; ++j)
            {
                GameObject obj = m_UsingList[j];
                if (obj != null)
                {
                    UnityEngine.Object.DestroyImmediate(obj);
                }
            }
            this.m_IdleList.Clear();
            this.m_UsingList.Clear();

            if (deleteHolderObject && m_IdleParent != null)
            {
                UnityEngine.Object.DestroyImmediate(m_IdleParent.gameObject);
            }
        }

        /// <summary>
        /// 对象池数量
        /// </summary>
        public int Count
        {
            get
            {
                return this.m_IdleList.Count + this.m_UsingList.Count;
            }
        }
    }
}
