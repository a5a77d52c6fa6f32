/*
 * Greys out every UIWidget under a GameObject, inactive ones included, by blending each widget's
 * remembered original colour toward its luminance gray. Get finds or adds the component, and
 * SetGrayScale rewrites all widgets on each call. The original colour is cached per widget in a
 * dictionary, so repeated calls blend from that cached colour and do not compound.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI.Util
{
    /// <summary>
    /// 置灰：把物体及其子节点上所有控件的颜色按灰度比例变灰（0 为原色，1 为全灰）
    /// </summary>
    public class UIGrayScale : MonoBehaviour
    {
        /// <summary>
        /// Per-widget cache of the colour before greying and the colour this component last wrote,
        /// used to tell outside changes from its own.
        /// </summary>
        private class WidgetColorInfo
        {
            public Color originColor;
            public Color appliedColor;
        }

        private float m_GrayScale;
        private Dictionary<UIWidget, WidgetColorInfo> m_ColorInfos = new Dictionary<UIWidget, WidgetColorInfo>();

        public static UIGrayScale Get(GameObject go)
        {
            if (go == null)
                return null;
            UIGrayScale grayScale = go.GetComponent<UIGrayScale>();
            if (grayScale == null)
            {
                grayScale = go.AddComponent<UIGrayScale>();
            }
            return grayScale;
        }

        public void SetGrayScale(float grayScale)
        {
            m_GrayScale = Mathf.Clamp01(grayScale);

            UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
            for (int i = 0; i < widgets.Length; i++)
            {
                UIWidget widget = widgets[i];
                WidgetColorInfo info;
                if (!m_ColorInfos.TryGetValue(widget, out info))
                {
                    info = new WidgetColorInfo();
                    info.originColor = widget.color;
                    m_ColorInfos.Add(widget, info);
                }
                else if (widget.color != info.appliedColor)
                {
                    // 颜色被其它地方修改过（如按钮状态），以新的颜色作为原色
                    info.originColor = widget.color;
                }

                Color origin = info.originColor;
                // Rec. 601 luma weights; e.g. pure red (1,0,0) gives gray 0.299, so at scale 1 it
                // becomes (0.299,0.299,0.299) with its alpha unchanged.
                float gray = origin.r * 0.299f + origin.g * 0.587f + origin.b * 0.114f;
                Color grayColor = new Color(gray, gray, gray, origin.a);
                // Scale 0 writes the original colour back, so SetGrayScale(0) undoes the effect.
                info.appliedColor = Color.Lerp(origin, grayColor, m_GrayScale);
                widget.color = info.appliedColor;
            }
        }

        void OnDestroy()
        {
            m_ColorInfos.Clear();
        }
    }
}
