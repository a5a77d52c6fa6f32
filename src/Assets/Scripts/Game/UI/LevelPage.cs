/*
 * Shows one page of up to eight level slots. Awake clones eight hidden slots from the PF_Item
 * template under the Items node. The level list window then calls InitLevelItems with that page's
 * ids, which activates one slot per id, fills each slot's stars and lock state from the player's
 * pass records, and lays the grid out again. Clicking an unlocked slot opens the level detail
 * window for that slot's id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
    public class LevelPage : MonoBehaviour
    {
        private UIGrid m_Grid;
        private Transform m_ItemHolder;
        private GameObject m_ItemPF;
        private List<LevelItem> m_ItemList = new List<LevelItem>();
        /// <summary>
        /// Zero-based page index, written by the list window each time this page object is filled,
        /// and read back when the scroll view centers on it.
        /// </summary>
        public int pageIndex;

        private void Awake()
        {
            m_ItemPF = transform.Find("Items/PF_Item").gameObject;
            m_ItemPF.gameObject.SetActive(false);
            m_ItemHolder = transform.Find("Items");
            m_Grid = transform.Find("Items").GetComponent<UIGrid>();

            InitItems(8);
        }

        private void FillItemData(int[] levelIds)
        {
            PlayerPassInfo[] playerPassInfos = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerPassInfos.ToArray(typeof(PlayerPassInfo)) as PlayerPassInfo[];
            int playerMaxPassLv = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerPassLvMax;
            // Raising the max to at least 10000 keeps level 10001 unlocked for a player with no
            // passes: with max 10000, id 10001 is not greater than 10001, while 10002 is.
            playerMaxPassLv = Mathf.Max(10000, playerMaxPassLv);
            // Stops at the shorter of the two, so ids past the eighth are ignored; extra slots
            // keep old data but ShowItems has already hidden them.
            for (int i = 0; i < m_ItemList.Count && i < levelIds.Length; i++)
            {
                PlayerPassInfo passData = Array.Find(playerPassInfos, x => x.PassLvID == levelIds[i]);
                int starNum = passData == null ? 0 : passData.PassLvStar;
                bool isLock = levelIds[i] > playerMaxPassLv + 1;
                m_ItemList[i].levelId = levelIds[i];
                // Passes the one-based slot position and the id minus 10000, so id 10003 in the
                // first slot gives 1 and 3. A level with no pass record gets 0 stars.
                m_ItemList[i].Set(i + 1, levelIds[i] - 10000, starNum, isLock);
            }
        }

        private void InitItems(int count)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject go = GameObject.Instantiate(m_ItemPF);
                go.transform.SetParent(m_ItemHolder, false);
                go.SetActive(false);
                LevelItem item = go.AddComponent<LevelItem>();
                item.onClickItem = OnClickItem;
                m_ItemList.Add(item);
            }
        }

        public void InitLevelItems(int[] levelIds)
        {
            ShowItems(levelIds);
            FillItemData(levelIds);
            RepositionItems();
        }

        private void OnClickItem(LevelItem item)
        {
            if (item.isLock)
            {
                item.ShakeLock();
            }
            else
            {
                int levelId = item.levelId;
                UIWindowContextData showData = new UIWindowContextData();
                showData["levelId"] = levelId;
                MonoSingleton<UIManager>.Instance.ShowWindow<LevelDetailWindow>(showData);
                SoundHelper.OpenWindow();
            }
        }

        private void RepositionItems()
        {
            m_Grid.Reposition();
        }

        private void ShowItems(int[] levelIds)
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (i < levelIds.Length)
                {
                    m_ItemList[i].gameObject.SetActive(true);
                }
                else
                {
                    m_ItemList[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
