/*
 * Follows one finger at a time that starts inside a touch area and reports it through
 * onTouchBegin, onTouchStay and onTouchEnd. The area is touchRangeWidget's bounds, or the whole
 * screen when the widget is unset, and touches that start over UI colliders are refused when
 * ignoredOnUI is set. Each frame, Update runs UpdateTouch, which ends, advances or starts the
 * tracked touch. It then runs CallTouchBegin_or_Stay, which hands GetTouchInfo's result to the
 * begin or stay callback. Positions become an offset from the area's center, scaled to [-1, 1] on
 * each axis.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public partial class TouchDetector : MonoBehaviour
    {
        public delegate void TouchDelegate(TouchInfo touchInfo);


        /// <summary>
        /// 忽略 UI空间
        /// </summary>
        public bool ignoredOnUI = true;
        /// <summary>
        /// 触摸区域渲染器
        /// </summary>
        public UIWidget touchRangeWidget;

        /// <summary>
        /// 忽略检测碰撞器
        /// </summary>
        public List<Collider> excludeColliders;

        /// <summary>
        /// 是否开始触摸
        /// </summary>
        private bool m_HasTouched;
        /// <summary>
        /// 当前碰撞
        /// </summary>
        private Touch m_currentTouch;
        private Input m_currentInput;
        private Vector2 m_PreviousPos;
        private Vector2 m_CurrentPos;
        /// <summary>
        /// The current position relative to the area center, with each axis clamped to [-1, 1];
        /// zeroed by ResetData.
        /// </summary>
        private Vector2 m_Offset_Normalized;
        /// <summary>
        /// True on the frame a touch starts and false on the later frames it is tracked.
        /// </summary>
        private bool m_IsFirstPos = true;



        /// <summary>
        /// 触摸开始
        /// </summary>
        public TouchDelegate onTouchBegin;
        public TouchDelegate onTouchStay;
        public TouchDelegate onTouchEnd;


        /// <summary>
        /// Raycast buffer of 50 hits, allocated on first use and reused so that UI checks do not
        /// allocate each frame.
        /// </summary>
        private RaycastHit[] m_uiRaycastResults;


        private void Update()
        {
            UpdateTouch(Time.deltaTime);
            CallTouchBegin_or_Stay();
        }

        private void OnDisable()
        {
            // Disabling drops a touch in progress without calling onTouchEnd, so after re-enabling
            // tracking waits for a fresh Began touch.
            ResetData();
            m_HasTouched = false;
        }

        private void OnDestroy()
        {
            onTouchBegin = null;
            onTouchStay = null;
            onTouchEnd = null;
        }


        #region ***触屏相关

        /// <summary>
        /// 更新碰撞
        /// </summary>
        /// <param name="deltaTime"></param>
        private void UpdateTouch(float deltaTime)
        {
            // The end check comes first so that a finger lifted this frame frees the detector, and
            // the block below can then pick up a new Began touch in the same frame; CallTouchEnd
            // runs before ResetData clears the position and offset.
            if (this.m_HasTouched && HasCurrentTouchEnd(ref this.m_currentTouch))
            {
                this.CallTouchEnd();
                this.ResetData();
                this.m_HasTouched = false;
            }

            if (this.m_HasTouched)
            {
                this.m_IsFirstPos = false;
                // HasCurrentTouchEnd has just refreshed m_currentTouch through its ref parameter,
                // so this is the position from this frame.
                this.SetMoveData(this.m_currentTouch.position, deltaTime);
            }

            if (!this.m_HasTouched)
            {
                this.m_HasTouched = HasTouchBeginInRange(ref this.m_currentTouch);
                if (this.m_HasTouched)
                {
                    this.m_IsFirstPos = true;
                    this.SetBeginData(this.m_currentTouch.position);
                }
            }
        }



        /// <summary>
        /// 记录初始化值
        /// </summary>
        /// <param name="touchPos"></param>
        private void SetBeginData(Vector2 touchPos)
        {
            // Both positions start out equal, so a touch shows no movement on its first frame.
            this.m_CurrentPos = touchPos;
            this.m_PreviousPos = touchPos;
            this.CalculateOffset();
        }

        private void SetBeginData2(Vector2 inputPos)
        {
            this.m_CurrentPos = inputPos;
            this.m_PreviousPos = inputPos;
            this.CalculateOffset();
        }

        /// <summary>
        /// 记录变化值
        /// </summary>
        /// <param name="touchPos"></param>
        private void SetMoveData(Vector2 touchPos, float deltaTime)
        {
            // Shifts the last position into m_PreviousPos before taking the new one, so the pair
            // spans the last two tracked frames.
            this.m_PreviousPos = this.m_CurrentPos;
            this.m_CurrentPos = touchPos;
            this.CalculateOffset();
        }

        private void SetMoveData2(Vector2 inputPos, float deltaTime)
        {
            this.m_PreviousPos = this.m_CurrentPos;
            this.m_CurrentPos = inputPos;
            this.CalculateOffset();
        }


        /// <summary>
        /// 计算偏移
        /// </summary>
        private void CalculateOffset()
        {
            Vector2 offset;

            if (this.touchRangeWidget != null)
            {
                Vector2 center = UIWorldToScreenPoint(this.touchRangeWidget.transform.position);
                offset.x = (this.m_CurrentPos.x - center.x) / (this.touchRangeWidget.width * 0.5f);
                offset.y = (this.m_CurrentPos.y - center.y) / (this.touchRangeWidget.height * 0.5f);
            }
            else
            {
                // Without a widget the screen center is used: on a 1080×1920 screen a touch at
                // (810, 480) gives (270/540, −480/960) = (0.5, −0.5).
                Vector2 center = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
                offset.x = (this.m_CurrentPos.x - center.x) / center.x;
                offset.y = (this.m_CurrentPos.y - center.y) / center.y;
            }

            //标准化
            offset.x = Mathf.Clamp(offset.x, -1f, 1f);
            offset.y = Mathf.Clamp(offset.y, -1f, 1f);

            // Because of the clamp, a touch dragged outside the area reports the edge value of ±1
            // rather than growing past it.
            this.m_Offset_Normalized = offset;
        }

        private void ResetData()
        {
            // The previous position is left as it was; SetBeginData overwrites it when the next
            // touch starts.
            this.m_CurrentPos = Vector2.zero;
            this.m_Offset_Normalized = Vector2.zero;
        }


        /// <summary>
        /// WorldPosition
        /// </summary>
        /// <param name="screenPos"></param>
        /// <returns></returns>
        private Vector3 ScreenToUIWorldPoint(Vector2 screenPos)
        {
            if (UICamera.currentCamera != null)
            {
                Vector3 worldPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
                // Depth is flattened to 0 so the point lies in the UI plane; with no UI camera the
                // result is the origin.
                worldPos.z = 0f;

                return worldPos;
            }

            return Vector3.zero;
        }

        /// <summary>
        /// ScreenPosition
        /// </summary>
        /// <param name="worldPos"></param>
        /// <returns></returns>
        private Vector2 UIWorldToScreenPoint(Vector3 worldPos)
        {
            if (UICamera.currentCamera != null)
                return UICamera.currentCamera.WorldToScreenPoint(worldPos);

            return Vector2.zero;
        }




        /// <summary>
        /// 判断是否有新的碰撞
        /// </summary>
        private bool HasTouchBeginInRange(ref Touch touch)
        {
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch _touch = Input.GetTouch(i);
                    // The first Began touch inside the range, in Input's index order, is taken;
                    // other fingers that begin in the same frame are ignored.
                    if (IsTouchBegan(_touch) && IsScreenPointInTouchRange(_touch.position))
                    {
                        touch = _touch;
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// 备用
        /// </summary>
        /// <returns></returns>
        private bool HasTouchBeginInRange2()
        {
            return false;
        }



        /// <summary>
        /// 没有Touch了
        /// </summary>
        private bool HasCurrentTouchEnd(ref Touch curTouch)
        {
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    var touch = Input.GetTouch(i);
                    // Matches by fingerId and copies the latest state back into curTouch; the
                    // touch counts as ended when its finger is gone or its phase is Ended or
                    // Canceled.
                    if (touch.fingerId == curTouch.fingerId)
                    {
                        curTouch = touch;
                        if (IsTouchAvailable(touch))
                            return false;
                    }
                }
            }
            return true;
        }


        private bool IsScreenPointInTouchRange(Vector2 screenPos)
        {
            // When ignoredOnUI is set, touches over UI are refused before the area test.
            if (this.ignoredOnUI && IsScreenPointInUI(screenPos))
                return false;

            if (this.touchRangeWidget != null && this.touchRangeWidget.transform.parent != null)
            {
                Vector3 worldPos = ScreenToUIWorldPoint(screenPos);
                // The point and the bounds are both expressed in the widget parent's local space,
                // so the Contains test compares values in one space.
                Vector3 localPos = this.touchRangeWidget.transform.parent.InverseTransformPoint(worldPos);
                var bounds = this.touchRangeWidget.CalculateBounds(this.touchRangeWidget.transform.parent);
                return bounds.Contains(localPos);
            }

            // With no widget, or a widget without a parent, the whole screen is in range.
            return true;
        }

        private bool IsScreenPointInUI(Vector2 screenPos)
        {
            if (UICamera.currentCamera != null)
            {
                if (m_uiRaycastResults == null)
                {
                    m_uiRaycastResults = new RaycastHit[50];
                }

                var r = UICamera.currentCamera.ScreenPointToRay(screenPos);
                // Hits are limited to the 50-slot buffer and to the layers the UI camera renders.
                var hitCount = Physics.RaycastNonAlloc(r, m_uiRaycastResults, float.MaxValue, UICamera.currentCamera.cullingMask);
                if (hitCount > 0)
                {
                    // With no exclude list any hit counts as UI; with a list, the point is on UI
                    // if any hit collider is not in it.
                    if (excludeColliders == null)
                    {
                        print("excludeColliders :" + excludeColliders);
                        return true;
                    }

                    for (int i = 0; i < hitCount; i++)
                    {
                        if (!excludeColliders.Contains(this.m_uiRaycastResults[i].collider))
                        {
                            print("excludeColliders2 :" + excludeColliders + "this.m_uiRaycastResults[i].collider:" + this.m_uiRaycastResults[i].collider.name);
                            return true;
                        }
                    }

                }
            }


            return false;
        }


        /// <summary>
        /// 是不是新碰撞
        /// </summary>
        private bool IsTouchBegan(Touch touch)
        {
            return touch.phase == TouchPhase.Began;
        }

        /// <summary>
        /// 还可以碰撞
        /// </summary>
        private bool IsTouchAvailable(Touch touch)
        {
            // Began, Moved and Stationary keep a touch alive; Ended and Canceled end it.
            return touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary;
        }

        private void CallTouchBegin_or_Stay()
        {
            // GetTouchInfo is skipped when nothing listens for begin or stay.
            if (this.onTouchBegin != null || this.onTouchStay != null)
            {
                TouchInfo touchInfo;

                if (this.GetTouchInfo(out touchInfo))
                {
                    // isFirstPoint chooses begin over stay; if the chosen callback is unset
                    // nothing fires, even when the other one is set.
                    if (touchInfo.isFirstPoint)
                    {
                        if (this.onTouchBegin != null)
                            this.onTouchBegin(touchInfo);
                    }
                    else
                    {
                        if (this.onTouchStay != null)
                            this.onTouchStay(touchInfo);
                    }
                }
            }
        }

        private void CallTouchEnd()
        {
            TouchInfo touchInfo;

            // Called from UpdateTouch before ResetData clears the position and offset.
            if (this.onTouchEnd != null && this.GetTouchInfo(out touchInfo))
            {
                this.onTouchEnd(touchInfo);
            }
        }
        #endregion
    }
}
