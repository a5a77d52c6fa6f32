/*
 * Contract for pooled objects: spawn and unspawn hooks, pool sizing counts, the owning GameObject
 * and its pool context.
 */
using UnityEngine;

namespace Game.ObjPool
{
    /// <summary>
    /// 可放入对象池的对象
    /// </summary>
    public interface IPoolObject
    {
        void OnSpawn();
        void OnUnspawn();
        int PreInitCountInPool { get; }
        int IncreaseCountInPool { get; }
        int MaxCountInPool { get; }
        GameObject AttachedGameObject { get; }
        PoolContext poolContext { get; set; }
    }
}
