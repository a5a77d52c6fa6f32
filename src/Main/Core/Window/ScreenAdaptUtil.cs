/*
 * Scales UI lengths so that content laid out for 1920x1080 still fits when the screen's aspect
 * ratio is narrower or taller than that.
 */
using UnityEngine;

namespace Game.UI
{
    public static class ScreenAdaptUtil
    {
        /// <summary>
        /// 设计时的分辨率
        /// </summary>
        public static int width_designed = 1920, height_designed = 1080;

        /// <summary>
        /// 返回长度，该长度指定了以当前屏幕高度需要多长
        /// 那么当屏幕比设计时的宽高比还小时，尺寸增大
        /// </summary>
        public static int LengthFromHeight(int length)
        {
            // Rounds the float result to the nearest integer.
            return Mathf.RoundToInt(LengthFromHeight((float)length));
        }


        /// <summary>
        /// 返回长度，该长度指定了以当前屏幕高度需要多长
        /// 那么当屏幕比设计时的宽高比还小时，尺寸增大
        /// </summary>
        public static float LengthFromHeight(float length)
        {
            float screen_aspect_ratio = (float)Screen.width / Screen.height;//宽高比
            float designed_aspect_ratio = (float)width_designed / height_designed;

            // Example: a 1440x1080 screen has a ratio of 1.333 against the designed 1.778, so 100
            // becomes 100 × 1.778 / 1.333 ≈ 133. Wider screens return the length unchanged.
            if (screen_aspect_ratio < designed_aspect_ratio)
            {
                return length * (designed_aspect_ratio / screen_aspect_ratio);
            }
            else
            {
                return length;
            }
        }


        /// <summary>
        /// 返回长度，该长度指定了以当前屏幕宽度需要多长
        /// 那么当屏幕比设计时的高宽比还小时，尺寸增大
        /// </summary>
        public static int LengthFromWidth(int length)
        {
            return Mathf.RoundToInt(LengthFromWidth((float)length));
        }


        /// <summary>
        /// 返回长度，该长度指定了以当前屏幕宽度需要多长
        /// 那么当屏幕比设计时的高宽比还小时，尺寸增大
        /// </summary>
        public static float LengthFromWidth(float length)
        {
            float screen_aspect_ratio = (float)Screen.height / Screen.width;//高宽比
            float designed_aspect_ratio = (float)height_designed / width_designed;

            // Example: a 2560x1080 screen has a ratio of 0.4219 against the designed 0.5625, so
            // 100 becomes 100 × 1.333 ≈ 133.
            if (screen_aspect_ratio < designed_aspect_ratio)
            {
                return length * (designed_aspect_ratio / screen_aspect_ratio);
            }
            else
            {
                return length;
            }
        }
    }
}
