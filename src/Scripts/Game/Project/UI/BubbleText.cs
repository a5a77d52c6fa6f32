/*
 * Sizes and places a speech bubble: text goes into a label, the background widget grows to fit the
 * label plus fixed padding, one of four arrows is shown, and the bubble is moved so that arrow's
 * tip lands on a given UI world position. The public SetText and SetLocalizationText overloads run
 * three steps in order: set the text and resize, pick the arrow, then position. Positioning
 * measures the arrow tip after the resize has updated the anchors, so that order matters. Each
 * setter runs Awake itself if Unity has not yet done so, so the bubble can be filled before it
 * first becomes active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
    public class BubbleText : MonoBehaviour
    {
        public enum ArrowDir
        {
            Up,
            Down,
            Left,
            Right
        }

        /// <summary>
        /// Padding added around the label when sizing the background. The constructor takes left,
        /// right, top, bottom in that order, and the field initializer below relies on it.
        /// </summary>
        private struct PaddingInfo
        {
            public float left;
            public float right;
            public float top;
            public float bottom;

            public PaddingInfo(float left, float right, float top, float bottom)
            {
                this.left = left;
                this.right = right;
                this.top = top;
                this.bottom = bottom;
            }
        }

        private UIWidget m_Bg;
        private UILabel m_LB_Content;
        /// <summary>
        /// Holds one arrow widget per direction. SetArrowDir activates only the one for the chosen
        /// direction, and SetPointTo reads its pos_point_to child.
        /// </summary>
        private Dictionary<ArrowDir, UIWidget> m_ArrowDic = new Dictionary<ArrowDir, UIWidget>();
        /// <summary>
        /// Starts at the enum default Up, so a first SetArrowDir(Up) finds no change and leaves the
        /// arrows' active states as they were.
        /// </summary>
        private ArrowDir m_ArrowDirection;
        /// <summary>
        /// Side containers of the background. Their anchors are refreshed after a resize so the
        /// arrows follow the new edges.
        /// </summary>
        private List<UIWidget> m_AnchorList = new List<UIWidget>();
        /// <summary>
        /// Smallest background size in pixels: text shorter than this still gets a 378 by 146
        /// bubble.
        /// </summary>
        private Vector2 m_MinSize = new Vector2(378, 146);
        private PaddingInfo m_PaddingInfo = new PaddingInfo(39, 65, 39, 67);
        /// <summary>
        /// Set at the end of Awake. It prevents a second run, where Dictionary.Add with an existing
        /// key would throw.
        /// </summary>
        private bool m_IsAwaked;

        private void Awake()
        {
            // Unity calls Awake even after a setter has already called it by hand, so this second
            // call must return early.
            if (m_IsAwaked)
            {
                return;
            }

            m_Bg = transform.Find("bg").GetComponent<UIWidget>();
            m_LB_Content = transform.Find("content").GetComponent<UILabel>();

            m_ArrowDic.Add(ArrowDir.Up, transform.Find("bg/up/arrow_up").GetComponent<UIWidget>());
            m_ArrowDic.Add(ArrowDir.Down, transform.Find("bg/down/arrow_down").GetComponent<UIWidget>());
            m_ArrowDic.Add(ArrowDir.Left, transform.Find("bg/left/arrow_left").GetComponent<UIWidget>());
            m_ArrowDic.Add(ArrowDir.Right, transform.Find("bg/right/arrow_right").GetComponent<UIWidget>());

            m_AnchorList.Add(transform.Find("bg/up").GetComponent<UIWidget>());
            m_AnchorList.Add(transform.Find("bg/down").GetComponent<UIWidget>());
            m_AnchorList.Add(transform.Find("bg/left").GetComponent<UIWidget>());
            m_AnchorList.Add(transform.Find("bg/right").GetComponent<UIWidget>());

            m_IsAwaked = true;
        }

        public void SetText(string text, ArrowDir dir, Vector3 pointTo_uiWorldPos)
        {
            SetText(text);
            SetArrowDir(dir);
            SetPointTo(pointTo_uiWorldPos);
        }
        public void SetText(string text)
        {
            if (!m_IsAwaked)
            {
                Awake();
            }

            m_LB_Content.text = text;
            ResetSize();
        }

        public void SetLocalizationText(int textId, ArrowDir dir, Vector3 pointTo_uiWorldPos)
        {
            SetLocalizationText(textId);
            SetArrowDir(dir);
            SetPointTo(pointTo_uiWorldPos);
        }
        private void SetLocalizationText(int textId)
        {
            if (!m_IsAwaked)
            {
                Awake();
            }

            m_LB_Content.localizationAgent.SetText(textId, new string[0]);
            ResetSize();

        }

        private void SetArrowDir(ArrowDir dir)
        {
            if (!m_IsAwaked)
            {
                Awake();
            }

            // Skips the toggling when the direction is unchanged, so repeated calls with the same
            // direction do nothing.
            if (dir != m_ArrowDirection)
            {
                m_ArrowDirection = dir;
                foreach (var pair in m_ArrowDic)
                {
                    if (pair.Key == dir)
                    {
                        pair.Value.gameObject.SetActive(true);
                    }
                    else
                    {
                        pair.Value.gameObject.SetActive(false);
                    }
                }
            }

        }


        private void SetPointTo(Vector3 uiWorldPos)
        {
            if (!m_IsAwaked)
            {
                Awake();
            }

            Vector3 targetPos = uiWorldPos;
            
            // The arrow tip's world position, read after ResetSize has updated the anchors, so it
            // matches the current background size.
            Vector3 pivotPos = m_ArrowDic[m_ArrowDirection].transform.Find("pos_point_to").position;
            
            // Only the axis the arrow points along is shifted; on the other axis the bubble's own
            // position equals the target. For Up with target y 1.0 and the tip 0.3 from the
            // bubble's position, the bubble goes to y 0.7, below the target with its tip on it.
            switch (m_ArrowDirection)
            {
                case ArrowDir.Up:
                    targetPos.y -= Mathf.Abs(pivotPos.y - transform.position.y);
                    break;
                case ArrowDir.Down:
                    targetPos.y += Mathf.Abs(pivotPos.y - transform.position.y);
                    break;
                case ArrowDir.Left:
                    targetPos.x += Mathf.Abs(pivotPos.x - transform.position.x);
                    break;
                case ArrowDir.Right:
                    targetPos.x -= Mathf.Abs(pivotPos.x - transform.position.x);
                    break;
            }

            transform.position = targetPos;
        }

        private void ResetSize()
        {
            // Width is the label width plus left and right padding, never below the minimum. A
            // 200-pixel label gives 304, which is raised to 378; a 300-pixel label gives 404.
            float widthValue = m_LB_Content.width + m_PaddingInfo.left + m_PaddingInfo.right; widthValue = Mathf.Clamp(widthValue, m_MinSize.x, float.MaxValue);
            // Height works the same way: a 60-pixel label gives 60 + 39 + 67 = 166, which is above
            // the 146 minimum.
            float heightValue = m_LB_Content.height + m_PaddingInfo.top + m_PaddingInfo.bottom; heightValue = Mathf.Clamp(heightValue, m_MinSize.y, float.MaxValue);

            int width = Mathf.FloorToInt(widthValue);
            int height = Mathf.FloorToInt(heightValue);
            

            // Sizes and anchors are only touched when the rounded size differs, so setting text of
            // the same size again costs nothing.
            if (m_Bg.width != width || m_Bg.height != height)
            {
                m_Bg.width = width;
                m_Bg.height = height;
                for (int i = 0; i < m_AnchorList.Count; i++)
                {
                    // Null entries are skipped, so a destroyed side container does not stop the
                    // others from updating.
                    if (m_AnchorList[i] != null)
                    {
                        m_AnchorList[i].UpdateAnchors();
                    }
                }
            }
        }
    }
}
