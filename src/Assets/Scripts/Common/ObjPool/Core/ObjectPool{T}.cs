/*
 * Keeps copies of one prefab for reuse and hands out the component of type T found on each copy.
 * Alloc creates copies under the idle holder, deactivated, and adds them to the idle list. Pop
 * moves the first idle item to the using list and activates it, growing by the increase step when
 * the idle list is empty. Push undoes that, but only for items that are in use. Count covers both
 * lists and is what the optional cap checks; Clear destroys every tracked object.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Game.ObjPool.Core
{
    /// <summary>
    /// for all，only support script
    /// </summary>
	public class ObjectPool<T> where T : class, IPoolObject
	{
		GameObject m_Prefab;
		int m_IncreaseCount;
        int m_MaxCount;
		Transform m_IdleParent;
		List<T> m_IdleList = new List<T>();
		List<T> m_UsingList = new List<T>();

		public ObjectPool(GameObject prefab, int increaseCount, Transform idleParent = null, int maxCount = 0)
		{
			m_Prefab = prefab;
			// Zero or negative values for the step and the cap both become 0, which means "never
			// grow on demand" and "no cap".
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
                    // Cuts the request down to fit the cap: with a cap of 10 and 8 objects already
                    // made, asking for 5 creates 2.
                    allocCount = m_MaxCount - curCount;
                }
            }

            for (int i = 0; i < allocCount; ++i)
			{
				GameObject obj = UnityEngine.Object.Instantiate(this.m_Prefab) as GameObject;
				if (obj != null)
				{
					obj.transform.SetParent(m_IdleParent, false);
					obj.SetActive(false);
					T item = obj.GetComponent<T>();
					// Throws if the prefab has no T component; items added earlier in the same
					// call stay in the idle list.
					if(item == null) throw new Exception(string.Format("ObjectPool<{0}> : Alloc() : T is null! T = {0}", typeof(T).Name));
					this.m_IdleList.Add(item);
				}
			}
		}

		/// <summary>
		/// 取出
		/// </summary>
		public T Pop()
		{
			// The pool grows only when a step was set. If the cap has already been reached, Alloc
			// adds nothing and Pop returns null.
			if (this.m_IdleList.Count == 0 && m_IncreaseCount > 0)
			{
				this.Alloc(m_IncreaseCount);
			}
			if (this.m_IdleList.Count > 0)
			{
				T item = this.m_IdleList[0];
				this.m_UsingList.Add(item);
				this.m_IdleList.Remove(item);
				item.OnSpawn();
				item.AttachedGameObject.SetActive(true);
				return item;
			}
			return null;
		}

		/// <summary>
		/// 弹回
		/// </summary>
		public bool Push(T obj)
		{
			// Only items handed out by this pool's Pop are accepted. Anything else, including
			// pushing the same item a second time, returns false.
			if (obj != null && this.m_UsingList.Exists(x => x == obj))
			{
				obj.OnUnspawn();
                obj.AttachedGameObject.SetActive(false);
                obj.AttachedGameObject.transform.position = Vector3.zero;
                obj.AttachedGameObject.transform.rotation = Quaternion.identity;
                // Scale is reset to the prefab's own scale rather than to one, so returned objects
                // match fresh copies.
                obj.AttachedGameObject.transform.localScale = m_Prefab.transform.localScale;
                obj.AttachedGameObject.transform.SetParent(m_IdleParent, false);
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
			for (int i = 0; i < m_IdleList.Count; ++i)
			{
                var obj = m_IdleList[i];
                if(obj != null)
                {
				    UnityEngine.Object.DestroyImmediate(obj.AttachedGameObject);
                }
			}
			for (int j = 0; j < m_UsingList.Count; ++j)
			{
                var obj = m_UsingList[j];
                if (obj != null)
                {
				    UnityEngine.Object.DestroyImmediate(obj.AttachedGameObject);
                }
			}
			this.m_IdleList.Clear();
			this.m_UsingList.Clear();

            if(deleteHolderObject && m_IdleParent != null)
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
