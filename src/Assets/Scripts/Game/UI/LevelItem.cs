/*
 * Drives one level bubble in the level list: on wake it caches the title, ball sprite, lock mask
 * and star sprites, and sends clicks on both the bubble and its lock mask to onClickItem. The
 * owner calls Set to show the number, ball colour, earned stars and lock state, and can call
 * ShakeLock, for example when a locked level is tapped.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;

namespace Game.UI
{
    public class LevelItem : MonoBehaviour
    {
        public int levelId;
        /// <summary>
        /// Mirrors the lock state last passed to Set, so a click handler can tell a locked bubble
        /// from an open one.
        /// </summary>
        public bool isLock;

        public Action<LevelItem> onClickItem = null;

        private UILabel m_LB_LevelTitle;
        private UISprite m_SP_BgBall;
        private UISprite m_MaskLock;
        private UISprite m_LevelLock;
        private Transform m_StarRoot;
        /// <summary>
        /// Filled in Awake with every child of the stars node, in hierarchy order, so star i is the
        /// i-th child.
        /// </summary>
        private List<UISprite> m_StarList = new List<UISprite>();

        private void Awake()
        {
            m_LB_LevelTitle = transform.Find("sp_ball/title").GetComponent<UILabel>();
            m_SP_BgBall = transform.Find("sp_ball").GetComponent<UISprite>();
            m_MaskLock = transform.Find("mask_lock").GetComponent<UISprite>();
            m_LevelLock = transform.Find("mask_lock/sp_lock").GetComponent<UISprite>();
            m_StarRoot = transform.Find("stars");
            for (int i = 0; i < m_StarRoot.childCount; i++)
            {
                m_StarList.Add(m_StarRoot.GetChild(i).GetComponent<UISprite>());
            }

            UIEventListener.Get(this.gameObject).onClick = _OnClickItem;
            UIEventListener.Get(m_MaskLock.gameObject).onClick = _OnClickMaskLock;
        }

        private void Start()
        {
            UIHelper.AddDragScrollViewIfNeed(gameObject);
        }

        private void _OnClickItem(GameObject go)
        {
            if (onClickItem != null)
                onClickItem(this);
        }

        /// <summary>
        /// The lock mask has its own collider, so it is wired to the same callback; without this,
        /// taps on a locked level would not reach the owner.
        /// </summary>
        private void _OnClickMaskLock(GameObject go)
        {
            if (onClickItem != null)
                onClickItem(this);
        }

        /// <summary>
        /// itemIndex only picks the ball sprite, while levelIndex is the number shown in the title.
        /// </summary>
        public void Set(int itemIndex, int levelIndex, int starsCount, bool isLock)
        {
            m_LB_LevelTitle.text = levelIndex.ToString();
            m_SP_BgBall.spriteName = GetBgBallSpriteName(itemIndex);

            // Shows the first starsCount stars: with three star sprites and starsCount 2, stars 0
            // and 1 are shown and star 2 is hidden; zero or less hides all of them and any count
            // above the sprite count shows all.
            for (int i = 0; i < m_StarList.Count; i++)
            {
                bool isActive = i < starsCount;
                m_StarList[i].gameObject.SetActive(isActive);
            }

            this.isLock = isLock;
            

            // A locked level hides its stars and shows the mask and padlock; an open level does
            // the reverse.
            if (isLock)
            {
                m_StarRoot.gameObject.SetActive(false);
                m_MaskLock.gameObject.SetActive(true);
                m_LevelLock.gameObject.SetActive(true);
            }
            else
            {
                m_StarRoot.gameObject.SetActive(true);
                m_MaskLock.gameObject.SetActive(false);
                m_LevelLock.gameObject.SetActive(false);
            }
        }

        public void ShakeLock()
        {
            // Shakes the padlock for 0.2 s about the z axis with up to 30 degrees of strength,
            // vibrato 30 and randomness 45.
            m_LevelLock.transform.DOShakeRotation(0.2f, new Vector3(0, 0, 30f), 30, 45f).OnComplete(delegate()
                {
                    // Resets the rotation when the shake ends, so the padlock always comes to rest
                    // upright.
                    m_LevelLock.transform.localRotation = Quaternion.identity;
                });
        }

        /// <summary>
        /// Indexes 1 to 8 each map to their own ball sprite; any other index keeps the default,
        /// which is the same sprite as index 1.
        /// </summary>
        private string GetBgBallSpriteName(int index)
        {
            string ballName = "台球_黄";

            switch (index)
            {
                case 1:
                    ballName = "台球_黄";
                    break;
                case 2:
                    ballName = "台球_蓝";
                    break;
                case 3:
                    ballName = "台球_深红";
                    break;
                case 4:
                    ballName = "台球_紫";
                    break;
                case 5:
                    ballName = "台球_橙";
                    break;
                case 6:
                    ballName = "台球-_绿";
                    break;
                case 7:
                    ballName = "台球_红";
                    break;
                case 8:
                    ballName = "台球_黑";
                    break;
            }
            return ballName;
        }
    }
}
