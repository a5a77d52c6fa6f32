/*
 * Each LateUpdate it turns the parent UIPanel's clip corners into an index range, pushes shown
 * objects outside that range to an idle pool, and fills missing indexes from the pool or from
 * fresh template clones, handing each object and index to _updateItemCallback. Only the x axis is
 * used for layout and range. Subclasses drive it through the protected members. Changing the count
 * moves the invisible start and end widgets to the first and last item positions, then refills
 * every visible item, and _SpringList centers an item through SpringPanel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI.Util.CoreScrollWrap
{
    /// <summary>
    /// 滚动列表的循环复用容器：第一个子节点为模板，第 index 个条目位于 index × itemSize（沿滚动方向），
    /// 只为面板裁剪区域内（及前后各一个）的条目创建物体，滚动时回收复用
    /// </summary>
    public class SUIWrapContent : MonoBehaviour
    {
        #region property
        /// <summary>单个条目占用的尺寸</summary>
        public Vector2 itemSize = new Vector2(100f, 100f);

        /// <summary>条目总数</summary>
        public int maxNum
        {
            get { return m_MaxNum; }
            // Negative values clamp to 0.
            set { m_MaxNum = Mathf.Max(0, value); }
        }

        /// <summary>标记内容起点的不可见控件（让 ScrollView 得到完整的内容范围）</summary>
        public UIWidget invisibleWidgetStart { get; set; }

        /// <summary>标记内容终点的不可见控件</summary>
        public UIWidget invisibleWidgetEnd { get; set; }
        #endregion

        #region field
        [SerializeField]
        private int m_MaxNum;

        /// <summary>
        /// Assigned by subclasses; called with the item object and its index whenever FillItem
        /// places or refills an item.
        /// </summary>
        protected Action<GameObject, int> _updateItemCallback;

        private const float SPRING_STRENGTH = 13f;
        /// <summary>
        /// Items kept beyond each edge of the visible range, so an item already exists before it
        /// scrolls into view.
        /// </summary>
        private const int EXTRA_ITEM_COUNT = 1;

        private GameObject m_Template;
        private UIPanel m_Panel;
        /// <summary>
        /// Index -&gt; object for the items on show; after UpdateItems every key lies inside the
        /// last computed range.
        /// </summary>
        private Dictionary<int, GameObject> m_ShowingItems = new Dictionary<int, GameObject>();
        private List<GameObject> m_IdleItems = new List<GameObject>();
        /// <summary>
        /// Reused buffer of keys to remove, since the dictionary cannot be changed while it is
        /// enumerated.
        /// </summary>
        private List<int> m_TempIndexes = new List<int>();
        #endregion

        #region cycle
        protected virtual void Awake()
        {
            FindTemplate();
        }

        protected virtual void OnDestroy()
        {
            m_ShowingItems.Clear();
            m_IdleItems.Clear();
            m_Template = null;
            m_Panel = null;
            _updateItemCallback = null;
        }

        protected virtual void LateUpdate()
        {
            // 滚动后刷新可见范围内的条目
            UpdateItems(false);
        }
        #endregion

        #region private
        private void FindTemplate()
        {
            // Takes the first child only while no template is known, and deactivates it so the
            // template itself is not shown as an item.
            if (m_Template == null && transform.childCount > 0)
            {
                m_Template = transform.GetChild(0).gameObject;
                m_Template.SetActive(false);
            }
        }

        private UIPanel GetPanel()
        {
            if (m_Panel == null)
            {
                // Cached on first lookup up the parents. Without a panel, GetShowRange returns
                // every item and SpringToLocalPos does nothing.
                m_Panel = GetComponentInParent<UIPanel>();
            }
            return m_Panel;
        }

        private float ItemStep
        {
            // Only itemSize.x spaces items; itemSize.y only sizes the invisible widgets.
            get { return itemSize.x; }
        }

        /// <summary>沿滚动方向（水平向右）的坐标</summary>
        private float GetAxisValue(Vector3 localPos)
        {
            return localPos.x;
        }

        /// <summary>计算当前需要显示的条目下标范围</summary>
        private bool GetShowRange(out int first, out int last)
        {
            // Defaults to every item, which is what is returned when there is no panel or the step
            // is near zero.
            first = 0;
            last = m_MaxNum - 1;
            if (m_MaxNum <= 0)
            {
                return false;
            }

            float step = ItemStep;
            UIPanel panel = GetPanel();
            if (panel == null || Mathf.Abs(step) < 0.0001f)
            {
                return true;
            }

            // The panel corners are moved into this node's local space so they can be compared
            // with item positions i × step.
            Vector3[] corners = panel.worldCorners;
            float min = float.MaxValue;
            float max = float.MinValue;
            for (int i = 0; i < corners.Length; i++)
            {
                float v = GetAxisValue(transform.InverseTransformPoint(corners[i]));
                min = Mathf.Min(min, v);
                max = Mathf.Max(max, v);
            }

            // Rounds to the nearest index, then widens by one. Example: step 100 with corners at
            // local x -30 and 420 gives first = floor(-0.3 + 0.5) - 1 = -1 and last = floor(4.2 +
            // 0.5) + 1 = 5, then clamped to 0..maxNum-1.
            first = Mathf.FloorToInt(min / step + 0.5f) - EXTRA_ITEM_COUNT;
            last = Mathf.FloorToInt(max / step + 0.5f) + EXTRA_ITEM_COUNT;
            // A negative itemSize.x flips which corner yields the lower index, so the ends are
            // swapped.
            if (first > last)
            {
                int temp = first;
                first = last;
                last = temp;
            }
            first = Mathf.Max(first, 0);
            last = Mathf.Min(last, m_MaxNum - 1);
            // False when the visible region lies wholly outside 0..maxNum-1.
            return first <= last;
        }

        private GameObject PopItem()
        {
            GameObject item = null;
            // Pooled objects destroyed elsewhere compare equal to null under Unity's overloaded
            // ==, so they are discarded until a live one turns up.
            while (m_IdleItems.Count > 0 && item == null)
            {
                item = m_IdleItems[m_IdleItems.Count - 1];
                m_IdleItems.RemoveAt(m_IdleItems.Count - 1);
            }
            if (item == null)
            {
                FindTemplate();
                // With no template there is nothing to clone; UpdateItems then stops filling.
                if (m_Template == null)
                {
                    return null;
                }
                item = Instantiate(m_Template);
                // Parented without keeping world position; rotation, scale and layer are then
                // copied from the template.
                item.transform.SetParent(transform, false);
                item.transform.localRotation = m_Template.transform.localRotation;
                item.transform.localScale = m_Template.transform.localScale;
                item.layer = m_Template.layer;
            }
            // Clones inherit the template's inactive state, so every popped item is activated
            // here.
            item.SetActive(true);
            return item;
        }

        private void PushItem(GameObject item)
        {
            if (item != null)
            {
                item.SetActive(false);
                m_IdleItems.Add(item);
            }
        }

        private void FillItem(GameObject item, int index)
        {
            if (m_Template != null)
            {
                // For example, "Item_7" for a template named Item at index 7.
                item.name = m_Template.name + "_" + index;
            }
            item.transform.localPosition = _GetItemPosByIndex(index);
            if (_updateItemCallback != null)
            {
                _updateItemCallback(item, index);
            }
        }

        /// <summary>
        /// 回收范围外的条目，为范围内缺少的条目创建（复用）物体
        /// </summary>
        private void UpdateItems(bool refillAll)
        {
            int first, last;
            bool hasRange = GetShowRange(out first, out last);

            // Marks destroyed objects, indexes outside the range, or every index when there is no
            // range.
            m_TempIndexes.Clear();
            foreach (KeyValuePair<int, GameObject> kvp in m_ShowingItems)
            {
                if (kvp.Value == null || !hasRange || kvp.Key < first || kvp.Key > last)
                {
                    m_TempIndexes.Add(kvp.Key);
                }
            }
            for (int i = 0; i < m_TempIndexes.Count; i++)
            {
                int index = m_TempIndexes[i];
                PushItem(m_ShowingItems[index]);
                m_ShowingItems.Remove(index);
            }

            if (hasRange)
            {
                for (int index = first; index <= last; index++)
                {
                    GameObject item;
                    // Shown items keep their object, and refillAll decides whether the callback
                    // runs again, so plain scrolling does not refill unchanged items.
                    if (m_ShowingItems.TryGetValue(index, out item))
                    {
                        if (refillAll)
                        {
                            FillItem(item, index);
                        }
                    }
                    else
                    {
                        item = PopItem();
                        if (item == null)
                        {
                            // Stops at the first index that cannot get an object, leaving the rest
                            // empty.
                            break;
                        }
                        m_ShowingItems[index] = item;
                        FillItem(item, index);
                    }
                }
            }
        }

        /// <summary>
        /// 将起止标记控件放到首尾条目处，使 ScrollView 的内容范围覆盖全部条目
        /// </summary>
        private void UpdateInvisibleWidgets()
        {
            // With zero items both markers go to index 0.
            int lastIndex = Mathf.Max(0, m_MaxNum - 1);
            PlaceInvisibleWidget(invisibleWidgetStart, 0);
            PlaceInvisibleWidget(invisibleWidgetEnd, lastIndex);
        }

        private void PlaceInvisibleWidget(UIWidget widget, int index)
        {
            if (widget == null)
            {
                return;
            }
            // Centre pivot, so the widget's position is the item position itself.
            widget.pivot = UIWidget.Pivot.Center;
            if (m_MaxNum > 0)
            {
                // One item in size with at least 2 units per side, e.g. itemSize (100, 80) gives
                // 100 × 80; with no items both markers shrink to 2 × 2.
                widget.width = Mathf.Max(2, Mathf.RoundToInt(Mathf.Abs(itemSize.x)));
                widget.height = Mathf.Max(2, Mathf.RoundToInt(Mathf.Abs(itemSize.y)));
            }
            else
            {
                widget.width = 2;
                widget.height = 2;
            }
            widget.transform.position = transform.TransformPoint(_GetItemPosByIndex(index));
        }

        /// <summary>让面板弹到使该位置（本节点坐标系）居中</summary>
        private void SpringToLocalPos(Vector3 localPos)
        {
            UIPanel panel = GetPanel();
            if (panel == null)
            {
                return;
            }
            Transform panelTrans = panel.cachedTransform;
            Vector3[] corners = panel.worldCorners;
            // Corners 0 and 2 are opposite corners, so their midpoint is the clip centre.
            Vector3 panelCenter = (corners[0] + corners[2]) * 0.5f;

            Vector3 targetInPanel = panelTrans.InverseTransformPoint(transform.TransformPoint(localPos));
            Vector3 centerInPanel = panelTrans.InverseTransformPoint(panelCenter);
            // Only the x offset is kept, so the spring moves the panel along x only.
            Vector3 offset = targetInPanel - centerInPanel;
            offset.y = 0f;
            offset.z = 0f;

            // Moving the panel by -offset brings the target point onto the clip centre.
            SpringPanel.Begin(panel.cachedGameObject, panelTrans.localPosition - offset, SPRING_STRENGTH);
        }
        #endregion

        #region protected
        /// <summary>重新排列并刷新全部条目</summary>
        protected void _Reset(bool useMoveEffect)
        {
            // Markers are placed for the current maxNum before every visible item is refilled; the
            // template is looked up again in case Awake found none.
            FindTemplate();
            UpdateInvisibleWidgets();
            UpdateItems(true);
            if (useMoveEffect)
            {
                _SpringList(0);
            }
        }

        protected int _GetIndex(GameObject item)
        {
            if (item == null)
            {
                return -1;
            }
            // Searches shown items first; a child that is not tracked gets its index from its x
            // position.
            foreach (KeyValuePair<int, GameObject> kvp in m_ShowingItems)
            {
                if (kvp.Value == item)
                {
                    return kvp.Key;
                }
            }
            if (item.transform.parent == transform)
            {
                return _GetIndex(item.transform.localPosition);
            }
            return -1;
        }

        protected int _GetIndex(Vector3 localPos)
        {
            float step = ItemStep;
            if (Mathf.Abs(step) < 0.0001f)
            {
                // With a near-zero step every item shares position 0, so index 0 is returned when
                // any exist.
                return m_MaxNum > 0 ? 0 : -1;
            }
            // Example with step 100: x = 149 gives floor(1.99) = 1 and x = 150 gives 2; results
            // outside 0..maxNum-1 become -1.
            int index = Mathf.FloorToInt(GetAxisValue(localPos) / step + 0.5f);
            if (index < 0 || index >= m_MaxNum)
            {
                return -1;
            }
            return index;
        }

        protected Vector3 _GetItemPosByIndex(int index)
        {
            return new Vector3(index * itemSize.x, 0f, 0f);
        }

        /// <summary>重新填充当前显示的条目</summary>
        protected void _RefreshList()
        {
            UpdateItems(true);
        }

        /// <summary>
        /// Leaves maxNum unchanged. With includeTemplate the template goes too, and later fills
        /// clone nothing unless FindTemplate finds a new first child.
        /// </summary>
        protected void _DestoryAllItem(bool includeTemplate)
        {
            foreach (KeyValuePair<int, GameObject> kvp in m_ShowingItems)
            {
                if (kvp.Value != null)
                {
                    Destroy(kvp.Value);
                }
            }
            m_ShowingItems.Clear();
            for (int i = 0; i < m_IdleItems.Count; i++)
            {
                if (m_IdleItems[i] != null)
                {
                    Destroy(m_IdleItems[i]);
                }
            }
            m_IdleItems.Clear();
            if (includeTemplate && m_Template != null)
            {
                Destroy(m_Template);
                m_Template = null;
            }
        }

        protected void _RemoveAllItem()
        {
            // A count of zero makes the next UpdateItems push every shown item to the idle pool.
            m_MaxNum = 0;
            UpdateInvisibleWidgets();
            UpdateItems(true);
        }

        protected void _RemoveItem(GameObject item)
        {
            _RemoveItem(_GetIndex(item));
        }

        protected void _RemoveItem(int index)
        {
            if (index < 0 || index >= m_MaxNum)
            {
                return;
            }
            // Only the count changes; refilling every visible index lets _updateItemCallback
            // redraw each index from current data.
            m_MaxNum--;
            UpdateInvisibleWidgets();
            UpdateItems(true);
        }

        protected void _InsertItem(int index)
        {
            // index may equal maxNum, which appends; _AppentItem uses this.
            if (index < 0 || index > m_MaxNum)
            {
                return;
            }
            m_MaxNum++;
            UpdateInvisibleWidgets();
            UpdateItems(true);
        }

        protected void _AppentItem()
        {
            _InsertItem(m_MaxNum);
        }

        /// <summary>滚动到指定条目（弹簧效果）</summary>
        protected void _SpringList(int index)
        {
            // An empty list does not spring; otherwise the index is clamped, e.g. 12 with 10 items
            // springs to item 9.
            if (m_MaxNum <= 0)
            {
                return;
            }
            index = Mathf.Clamp(index, 0, m_MaxNum - 1);
            SpringToLocalPos(_GetItemPosByIndex(index));
        }
        #endregion
    }
}
