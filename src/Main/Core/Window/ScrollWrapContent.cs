/*
 * Wraps the SUIWrapContent base for use by windows. On Awake it adds two empty widgets to the
 * parent and hands them to the base as its start and end markers. It also routes the base's
 * item-update callback to the settable onItemShow delegate. The public methods forward to the
 * base's underscore-prefixed methods. Get returns the existing component on an object or adds one.
 */
using UnityEngine;
using Game.UI.Util.CoreScrollWrap;

namespace Game.UI
{
    public class ScrollWrapContent : SUIWrapContent
    {
        #region property
        public ItemShowDelegate onItemShow { get; set; }
        #endregion

        #region overrides
        protected override void Awake()
        {
            base.Awake();

            // The markers are created on the parent rather than on this object, both at the
            // highest depth. Their names make them easy to find in the hierarchy.
            UIWidget widgetStart = NGUITools.AddWidget<UIWidget>(transform.parent.gameObject, int.MaxValue);
            UIWidget widgetEnd = NGUITools.AddWidget<UIWidget>(transform.parent.gameObject, int.MaxValue);
            widgetStart.gameObject.name = "start_flag";
            widgetEnd.gameObject.name = "end_flag";
            invisibleWidgetStart = widgetStart;
            invisibleWidgetEnd = widgetEnd;

            // The private method is bound once, so onItemShow can be assigned or replaced later
            // without rebinding the base callback.
            _updateItemCallback = updateItemCallback;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The markers live under the parent, so destroying this object would not remove them.
            // They are destroyed here and the fields are cleared.
            if (invisibleWidgetStart != null)
            {
                GameObject.Destroy(invisibleWidgetStart.gameObject);
                invisibleWidgetStart = null;
            }
            if (invisibleWidgetEnd != null)
            {
                GameObject.Destroy(invisibleWidgetEnd.gameObject);
                invisibleWidgetEnd = null;
            }
        }
        #endregion

        #region private
        private void updateItemCallback(GameObject item, int index)
        {
            // If no handler is set, item updates are silently dropped.
            if (onItemShow != null)
            {
                onItemShow(item, index);
            }
        }
        #endregion

        #region input & output
        /// <summary>
        /// This and the following public methods forward their arguments unchanged to the base
        /// implementation, where the behavior is defined.
        /// </summary>
        public void Reset(bool useMoveEffect = false)
        {
            _Reset(useMoveEffect);
        }

        public int GetIndex(GameObject item)
        {
            return _GetIndex(item);
        }

        public int GetIndex(Vector3 localPosition)
        {
            return _GetIndex(localPosition);
        }

        public Vector3 GetItemPosByIndex(int index)
        {
            return _GetItemPosByIndex(index);
        }

        public void RefreshList()
        {
            _RefreshList();
        }

        public void DestoryAllItem(bool includeTemplate = false)
        {
            _DestoryAllItem(includeTemplate);
        }

        public void RemoveAllItem()
        {
            _RemoveAllItem();
        }

        public void RemoveItem(GameObject item)
        {
            _RemoveItem(item);
        }

        public void RemoveItem(int index)
        {
            _RemoveItem(index);
        }

        public void InsertItem(int index)
        {
            _InsertItem(index);
        }

        public void AppentItem()
        {
            _AppentItem();
        }

        public void SpringList(int index)
        {
            _SpringList(index);
        }

        public static ScrollWrapContent Get(GameObject go)
        {
            // This returns null for a null object. Otherwise it reuses an existing component, so
            // repeated calls never stack duplicates. When the object is active, AddComponent runs
            // Awake immediately, which creates the marker widgets.
            if (go != null)
            {
                ScrollWrapContent components = go.GetComponent<ScrollWrapContent>();
                if (components == null)
                {
                    components = go.AddComponent<ScrollWrapContent>();
                }
                return components;
            }
            return null;
        }
        #endregion

        #region delegate
        /// <summary>
        /// The handler receives the item's GameObject and the index the base passes for it.
        /// </summary>
        public delegate void ItemShowDelegate(GameObject item, int index);
        #endregion
    }
}
