/*
 * Builds the language selection popup from the table of all language names: on init it sorts the
 * language keys, clones one row per key from a hidden template, fills each row and lays out the
 * grid. Each time the window is shown, and after every successful language change, the selection
 * mark is redrawn from the player's stored language. The row list is built once in OnInit, so the
 * list does not change between showings.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game.UI
{
    /// <summary>
    /// 語系選單
    /// </summary>
    [UIResPath("UI/Prefabs/Panel_Language")]
    public class LanguageWindow : BaseWindow
    {
        private UIScrollView m_ScrollView;
        private Transform m_ItemHolder;
        private List<LanguageItem> m_ItemList = new List<LanguageItem>();

        private UIGrid m_Grid;

        /// <summary>
        /// Template row inside the grid; it is kept inactive and only its clones are shown.
        /// </summary>
        private GameObject m_ItemPrefab;
       

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Top;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_ScrollView = transform.Find("bg/ScrollBg/ScrollView").GetComponent<UIScrollView>();
            m_ItemHolder = transform.Find("bg/ScrollBg/ScrollView/Items");
            m_Grid = m_ItemHolder.GetComponent<UIGrid>();
            m_ItemPrefab = m_ItemHolder.Find("PF_Item").gameObject;
            // Hiding the template stops it from showing up as an extra row in the grid.
            m_ItemPrefab.SetActive(false);
            
            LoadData();

        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            ShowSelectedLanguage();
        }

        /// 點擊響應
        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_close"))
            {
                Hide(true);
            }
        }

        private void LoadData()
        {
            List<int> languageIds = new List<int>(DataMgr.Instance.GameWordInfo.GetAllLanguageMsg.Keys);
            // Sorts the keys in ascending order, so rows appear by language id rather than in
            // dictionary order.
            languageIds.Sort((x, y) => (x - y));
            
            // Order matters: rows must exist before they are filled, and the grid is laid out only
            // after all rows are in place.
            ClearAllItems();
            CreateItems(languageIds);
            FillItemsData(languageIds);
            RepositionItems();
            
        }

        private void ClearAllItems()
        {
            if (m_ItemList.Count > 0)
            {
                for (int i = 0; i < m_ItemList.Count; i++)
                {
                    // Destroy only takes effect at the end of the frame, so the row is unparented
                    // first to take it out of the holder right away.
                    m_ItemList[i].transform.parent = null;
                    Destroy(m_ItemList[i].gameObject);
                }
                m_ItemList.Clear();
            }
        }

        private void CreateItems(List<int> languageIds)
        {
            for (int i = 0; i < languageIds.Count; i++)
            {
                GameObject go = (GameObject)Instantiate(m_ItemPrefab, Vector3.zero, Quaternion.identity);
                // Passing false keeps the template's local layout rather than its world position.
                go.transform.SetParent(m_ItemHolder, false);
                go.SetActive(true);

                // The behaviour is added at run time, so its Awake runs here and finds the row's
                // child sprites before FillItemsData uses them.
                LanguageItem item = go.AddComponent<LanguageItem>();
                item.onClick = OnItemClick;

                m_ItemList.Add(item);
            }
        }

        private void FillItemsData(List<int> languageIds)
        {
            var allLanguages = DataMgr.Instance.GameWordInfo.GetAllLanguageMsg;
            int selectedLanguageId = DataMgr.Instance.GamePlayerInfo.GameLanguage;

            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (i < languageIds.Count)
                {
                    int id = languageIds[i];
                    m_ItemList[i].id = id;
                    // The icon sprite is named after the id, e.g. id 3 uses sprite "3"; every row
                    // except the last shows its separator, so with three rows only row 2 hides it.
                    m_ItemList[i].SetInfo(id.ToString(), allLanguages[id], (i != m_ItemList.Count -1));
                    m_ItemList[i].SetState(selectedLanguageId == id);
                }
            }
        }

        private void RepositionItems()
        {
            m_ScrollView.ResetPosition();
            m_Grid.Reposition();
        }

        private void OnItemClick(LanguageItem item)
        {
            int id = item.id;
            // The highlight is only moved when the switch succeeds; if ChangeLanguage returns
            // false, the old selection stays marked.
            bool changeResult = LocalizationManager.Instance.ChangeLanguage(id);
            if (changeResult == true)
            {
                ShowSelectedLanguage();
            }         
        }

        private void ShowSelectedLanguage()
        {
            // Reads the stored language, not the clicked id, so the mark always matches what was
            // actually saved.
            int selectedLanguageId = DataMgr.Instance.GamePlayerInfo.GameLanguage;
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (m_ItemList[i].id == selectedLanguageId)
                {
                    m_ItemList[i].SetState(true);
                }
                else
                {
                    m_ItemList[i].SetState(false);
                }
            }
        }

        
    }
}
