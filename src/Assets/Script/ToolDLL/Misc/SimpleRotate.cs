/*
 * Spins its object each frame, in local space, by rotateSpeed degrees per second per axis.
 */
using UnityEngine;

namespace Game.Misc
{
    /// <summary>
    /// 简单的旋转, 用于示意
    /// </summary>
    public class SimpleRotate : MonoBehaviour
    {
        public Vector3 rotateSpeed;

        void Update()
        {
            this.transform.Rotate(rotateSpeed * Time.deltaTime);
        }
    }
}
