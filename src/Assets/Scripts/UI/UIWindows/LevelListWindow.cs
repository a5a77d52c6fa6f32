/*
 * Level selection screen that splits every level id into pages of eight and scrolls between them.
 * LoadDatas builds m_LevelIdsOnPages and sets the page count on the wrap content, which then calls
 * OnFillItemData to hand each page object its ids. Page changes come from buttons, fast drags or
 * centering after a slow drag. ShowPage and OnPageDoCenter both update m_CurrentPageIndex, the
 * title and star counter, and which navigation buttons show. On show the window may offer to
 * continue a level, and afterwards it may open a comment reminder once per stored id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_LevelList")]
    public class LevelListWindow : BaseWindow
    {
        private UIScrollView m_LevelScrollView;
        private Transform m_ScrollItemHolder;
        private GameObject m_PagePF;
        private ScrollWrapContent m_PageWrapContent;
        private UICenterOnChild m_PageCenterOn;

        private UILabel m_LB_Title;
        private UILabel m_LB_Stars;

        private UIWidget m_BtnNext;
        private UIWidget m_BtnNextLock;
        private UIWidget m_BtnGotoNewest_Right;
        private UIWidget m_BtnGotoNewest_Left;
        private UIWidget m_BtnPrevious;

        /// <summary>
        /// Zero-based index of the page on screen; the next and previous buttons and fast drags
        /// step from it.
        /// </summary>
        private int m_CurrentPageIndex;
        /// <summary>
        /// Last page object reported by the centering component, so repeated center events for the
        /// same object are ignored.
        /// </summary>
        private GameObject m_CurrentCenterObject;

        /// <summary>
        /// One array of up to eight ids per page, in GetAllLevelIds order. Its count is the valid
        /// page range checked by ShowPage and OnFillItemData.
        /// </summary>
        private List<int[]> m_LevelIdsOnPages = new List<int[]>();

        #region 初始化及显示

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Normal;
            property.bgMaskMode = UIWindowBgMaskMode.None;
        }

        protected override void OnInit()
        {
            base.OnInit();

            m_LevelScrollView = transform.Find("ScrollBg/Scroll View").GetComponent<UIScrollView>();
            m_LevelScrollView.onDragFinished += OnLevelScrollViewDragFinished;

            m_ScrollItemHolder = transform.Find("ScrollBg/Scroll View/Pages");
            m_PagePF = m_ScrollItemHolder.Find("PF_page").gameObject;
            m_PagePF.gameObject.SetActive(false);

            m_PageWrapContent = m_ScrollItemHolder.GetComponent<ScrollWrapContent>();
            // Assigned rather than added, so this method replaces any earlier fill handler.
            m_PageWrapContent.onItemShow = OnFillItemData;

            m_PageCenterOn = m_ScrollItemHolder.GetComponent<UICenterOnChild>();
            m_PageCenterOn.onCenter = OnPageDoCenter;

            m_LB_Title = transform.Find("Anchor_TopCenter/title/Label").GetComponent<UILabel>();
            m_LB_Stars = transform.Find("Anchor_TopCenter/title/stars/Label").GetComponent<UILabel>();

            m_BtnNext = transform.Find("Anchor_Right/btn_next_page").GetComponent<UIWidget>();
            m_BtnNextLock = transform.Find("Anchor_Right/next_page_lock").GetComponent<UIWidget>();
            m_BtnGotoNewest_Right = transform.Find("Anchor_Right/btn_goto_newest_right").GetComponent<UIWidget>();
            m_BtnGotoNewest_Left = transform.Find("Anchor_Left/btn_goto_newest_left").GetComponent<UIWidget>();
            m_BtnPrevious = transform.Find("Anchor_Left/btn_pre_page").GetComponent<UIWidget>();
        }

        protected override void OnShow(UIWindowContextData showData)
        {
            // Data is loaded first because ShowPage refuses any index not below
            // m_LevelIdsOnPages.Count.
            LoadDatas();

            // When the last played level is the one just passed, the window opens on the later of
            // its page and the next level's page. Example with ids 10001 to 10016 in order: 10008
            // is at index 7 on page 0 and 10009 is at index 8 on page 1, so page 1 opens. If the
            // next id is not listed, its page is -1 and Max keeps the current page.
            if (GlobalData.last_played_levelId == GlobalPlayerListener.newPassedLevelId)
            {
                ShowPage(Mathf.Max(GetLevelPageIndex(GlobalData.last_played_levelId + 1), GetLevelPageIndex(GlobalData.last_played_levelId)), false);
            }
            else
            {
                // An id missing from the list gives -1, which ShowPage refuses, so the position
                // stays where LoadDatas left it.
                ShowPage(GetLevelPageIndex(GlobalData.last_played_levelId), false);
            }

            if (showData != null && (bool)showData["CheckContinueLevel"])
            {
                CheckContinueLevel();
            }
        }

        protected override void OnAfterShow(UIWindowContextData showData)
        {
            CheckCommontRemind();
        }

        protected override void OnResetWindow()
        {
            LoadDatas();
            // A reset rebuilds the pages and springs back to the first page.
            ShowPage(0, true);
        }

        #endregion

        #region 点击事件

        protected override void OnClickCollider(GameObject go)
        {
            // Buttons are matched by GameObject name. The sound plays even when ShowPage refuses a
            // step past either end.
            if (go.name.Equals("btn_next_page"))
            {
                SoundHelper.SwitchPage();
                ShowPage(m_CurrentPageIndex + 1);
            }
            else if (go.name.Equals("btn_goto_newest_right") || go.name.Equals("btn_goto_newest_left"))
            {
                SoundHelper.SwitchPage();
                ShowPage(GetPlayerMaxPageIndex());
            }
            else if (go.name.Equals("btn_pre_page"))
            {
                SoundHelper.SwitchPage();
                ShowPage(m_CurrentPageIndex - 1);
            }
            else if (go.name.Equals("next_page_lock"))
            {
                // The lock widget shows only on the last page, in place of the next button; this
                // tip stays for 3 seconds.
                MessageTips.Show(
                    LocalizationManager.GetWordMsgByID(2),
                    MessageTipStyle.BottomRight, 3f, 1f, 1f);
            }
        }

        protected override void OnAndroidBackDown()
        {
            // Back is handed to the LevelListProp window when GetWindow returns one; otherwise
            // nothing happens.
            LevelListProp prop = MonoSingleton<UIManager>.Instance.GetWindow<LevelListProp>(false, false);
            if (prop != null)
            {
                prop.BackToLobby();
            }
        }

        #endregion

        #region 初始化数据、创建关卡槽

        /// <summary>检查是否弹出继续游戏对话框</summary>
        private void CheckContinueLevel()
        {
            LevelInfo level = GameHelper.CheckContinueLevel();
            // No prompt appears when there is nothing to continue or the level is 10001. Otherwise
            // the box opens after 0.5 seconds, and its OK callback enters that level.
            if (level != null && level.id != 10001)
            {
                DelayDoAction(0.5f, delegate
                {
                    MessageBox.Show(new MessageBoxContent()
                    {
                        content = LocalizationManager.GetWordMsgByID(1),
                        okText = LocalizationManager.GetWordMsgByID(27),
                        cancelText = LocalizationManager.GetWordMsgByID(26),
                        onOkClick = delegate { GameHelper.EnterLevel(level); },
                        onCancelClick = delegate { },
                    }, true);
                });
            }
        }

        private void LoadDatas()
        {
            // Order matters: pages are cleared, rebuilt with a new count, then the wrap content is
            // reset so it refills from the new data.
            ClearAllItems();
            CreateItemsData();
            RepositionItems();
        }

        private void ClearAllItems()
        {
            m_PageWrapContent.RemoveAllItem();
            m_LevelIdsOnPages.Clear();
            m_LevelScrollView.ResetPosition();
        }

        private void CreateItemsData()
        {
            int[] allLevelIds = DataInfoManager.Instance.GetAllLevelIds();
            // This is a ceiling of length over eight: 16 ids give floor(15/8)+1 = 2 pages, 17 give
            // floor(16/8)+1 = 3, and no ids give floor(-0.125)+1 = 0 pages.
            int pageCount = Mathf.FloorToInt((allLevelIds.Length - 1) / 8f) + 1;
            List<int> tempPageLevelIds = new List<int>();
            for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
            {
                // The buffer is reused for every page; ToArray copies it, so each page keeps its
                // own array.
                tempPageLevelIds.Clear();
                for (int levelIndex = 0; levelIndex < 8; levelIndex++)
                {
                    int index = pageIndex * 8 + levelIndex;
                    if (index < allLevelIds.Length)
                    {
                        tempPageLevelIds.Add(allLevelIds[index]);
                    }
                }
                int[] pageLevelIds = tempPageLevelIds.ToArray();
                m_LevelIdsOnPages.Add(pageLevelIds);
            }//for page end
            m_PageWrapContent.maxNum = pageCount;
        }

        private void RepositionItems()
        {
            m_PageWrapContent.Reset(false);
            m_LevelScrollView.ResetPosition();
        }

        private void OnFillItemData(GameObject item, int index)
        {
            // Indexes outside the built pages are ignored, leaving the object unchanged.
            if (index >= 0 && index < m_LevelIdsOnPages.Count)
            {
                LevelPage page = item.GetComponent<LevelPage>();
                if (page != null)
                {
                    // The index is stored on the page so OnPageDoCenter can map the centered
                    // object back to a page number.
                    page.pageIndex = index;
                    page.InitLevelItems(m_LevelIdsOnPages[index]);
                }
            }
        }

        #endregion

        #region 切换关卡组

        private void OnLevelScrollViewDragFinished()
        {
            //快速滑动滚动列表就显示下一个页面
            if (m_LevelScrollView.currentMomentum.x < -0.05f)
            {
                // X momentum below -0.05 counts as a fast drag to the next page, and above 0.05 as
                // a fast drag to the previous one. Momentum is zeroed before the switch, and at
                // either end ShowPage refuses the step.
                m_LevelScrollView.currentMomentum = Vector3.zero;
                ShowPage(m_CurrentPageIndex + 1);
            }
            //快速滑动滚动列表就显示上一个页面
            else if (m_LevelScrollView.currentMomentum.x > 0.05f)
            {
                m_LevelScrollView.currentMomentum = Vector3.zero;
                ShowPage(m_CurrentPageIndex - 1);
            }
            else
            {
                // Slow drags snap to whichever page the centering component picks, and that page
                // is reported through OnPageDoCenter.
                m_PageCenterOn.Recenter();
            }
        }

        private void OnPageDoCenter(GameObject centerObject)
        {
            // State changes only when the centered object changes. An object without LevelPage is
            // still recorded, so its repeat events are skipped too.
            if (centerObject != m_CurrentCenterObject)
            {
                LevelPage page = centerObject.GetComponent<LevelPage>();
                if (page != null)
                {
                    int pageIndex = page.pageIndex;
                    m_CurrentPageIndex = pageIndex;
                    ShowPageData();
                    CheckPageBtn(pageIndex);
                }
                m_CurrentCenterObject = centerObject;
            }
        }

        public bool ShowPage(int pageIndex, bool tween = true)
        {
            if (pageIndex >= 0 && pageIndex < m_LevelIdsOnPages.Count)
            {
                // Target x is minus the page index times the page width, with no offset. For a
                // width of 1000, page 2 moves the content to x = -2000.
                float offsetPerPage = m_PageWrapContent.itemSize.x;
                float distanceToCenter = 0f;
                float currentX = distanceToCenter - pageIndex * offsetPerPage;
                Vector3 targetPos = new Vector3(currentX, 0, 0);
                // With tween the panel springs to the target at strength 20; without it the
                // content is placed at once, as OnShow does on first display.
                if (tween)
                {
                    SpringPanel.Begin(m_LevelScrollView.panel.cachedGameObject, targetPos, 20);
                }
                else
                {
                    UIHelper.SetContentPos(m_LevelScrollView, targetPos);
                }
                // Index, labels and buttons update immediately, without waiting for the movement
                // to finish.
                m_CurrentPageIndex = pageIndex;
                ShowPageData();
                CheckPageBtn(pageIndex);
                return true;
            }
            return false;
        }

        private void ShowPageData()
        {
            // Sums the stars of every pass record whose id is on the current page; an out-of-range
            // index leaves 0.
            int passedStars = 0;
            if (m_CurrentPageIndex >= 0 && m_CurrentPageIndex < m_LevelIdsOnPages.Count)
            {
                foreach (PlayerPassInfo passInfo in UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerPassInfos)
                {
                    int[] levelIds = m_LevelIdsOnPages[m_CurrentPageIndex];
                    if (Array.Exists(levelIds, x => x == passInfo.PassLvID))
                    {
                        passedStars += passInfo.PassLvStar;
                    }
                }
            }

            int pageIndex = m_CurrentPageIndex + 1;
            // The total is the fixed text 24, turned green once the page sum reaches 24; a page
            // with 10 stars reads 10/24.
            string starNum = passedStars < 24 ? "24" : UITextTools.AddColorSymbol("24", Color.green);

            // The title uses localized text 3, filled with the one-based page number.
            m_LB_Title.localizationAgent.SetText(3, new string[] { pageIndex.ToString() });
            m_LB_Stars.text = string.Format("{0}/{1}", passedStars, starNum);
        }

        private void CheckPageBtn(int curPageIndex)
        {
            //上一页按钮
            if (curPageIndex == 0)
            {
                m_BtnPrevious.gameObject.SetActive(false);
            }
            else
            {
                m_BtnPrevious.gameObject.SetActive(true);
            }

            // Used below: the right shortcut shows when the current page comes before the player's
            // newest page, the left one when it comes after, and neither when they are equal.
            int maxPageIndex = GetPlayerMaxPageIndex();

            //下一页按钮
            if (curPageIndex == m_LevelIdsOnPages.Count - 1)
            {
                m_BtnNext.gameObject.SetActive(false);
            }
            else
            {
                m_BtnNext.gameObject.SetActive(true);
            }

            //回到最新页按钮
            if (curPageIndex < maxPageIndex)
            {
                m_BtnGotoNewest_Right.gameObject.SetActive(true);
                m_BtnGotoNewest_Left.gameObject.SetActive(false);
            }
            else if (curPageIndex > maxPageIndex)
            {
                m_BtnGotoNewest_Right.gameObject.SetActive(false);
                m_BtnGotoNewest_Left.gameObject.SetActive(true);
            }
            else
            {
                m_BtnGotoNewest_Right.gameObject.SetActive(false);
                m_BtnGotoNewest_Left.gameObject.SetActive(false);
            }

            //是否为最后一页
            if (curPageIndex == m_LevelIdsOnPages.Count - 1)
            {
                // The lock widget shows exactly where the next button was hidden above, so one of
                // the two is always visible.
                m_BtnNextLock.gameObject.SetActive(true);
            }
            else
            {
                m_BtnNextLock.gameObject.SetActive(false);
            }
        }

        /// <summary>获取玩家最大关卡数所在的页码</summary>
        private int GetPlayerMaxPageIndex()
        {
            // Looks up the page of the level after the player's highest pass, capped at the last
            // id. With 40 levels numbered 10001 to 10040 in order, a max of 10040 gives 10041 >
            // 10040, so 10040 is used: index 39, page 4. A max of 0 or an id missing from the list
            // gives page 0.
            int maxLevelId = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerPassLvMax;
            if (maxLevelId != 0)
            {
                int totalLevelCount = DataInfoManager.Instance.GetLevelCount() + 10000;
                int showLevelId = maxLevelId + 1 > totalLevelCount ? maxLevelId : maxLevelId + 1;
                int pageIndex = GetLevelPageIndex(showLevelId);
                if (pageIndex != -1)
                {
                    return pageIndex;
                }
            }
            return 0;
        }

        /// <summary>获取关卡位于第几页上</summary>
        private int GetLevelPageIndex(int levelId)
        {
            int[] levelIds = DataInfoManager.Instance.GetAllLevelIds();
            // The page comes from the id's position in GetAllLevelIds, not from its value. Index
            // 12 falls on page 1 by integer division, and a missing id gives -1.
            int index = Array.IndexOf(levelIds, levelId);
            if (index != -1)
            {
                return Mathf.FloorToInt(index / 8);
            }
            return -1;
        }
        #endregion

        #region 查看评论提示

        private void CheckCommontRemind()
        {
            // Once the last passed level reaches the threshold, the threshold id itself becomes
            // the key, so later passes reuse the same entry.
            int show_comment_remind_with_levelId = GlobalData.last_passed_levelId;
            if (show_comment_remind_with_levelId >= GlobalData.comment_remaind_levelId)
            {
                show_comment_remind_with_levelId = GlobalData.comment_remaind_levelId;
                string key = "comment_remind";
                // PlayerPrefs holds a JSON list of ids already reminded. A missing or empty entry
                // starts a new list; a list that parses to null skips the reminder.
                string json = PlayerPrefs.GetString(key, string.Empty);
                List<int> levelIdList;
                if (!string.IsNullOrEmpty(json))
                {
                    levelIdList = JsonUtil.JsonHelper.ToObject<List<int>>(json);
                }
                else
                {
                    levelIdList = new List<int>();
                }
                if (levelIdList != null)
                {
                    if (!levelIdList.Contains(show_comment_remind_with_levelId))
                    {
                        // The window opens after 0.3 seconds, but the id is saved at once, so the
                        // reminder comes only once per threshold id.
                        DelayDoAction(0.3f, delegate
                        {
                            MonoSingleton<UIManager>.Instance.ShowWindow<CommentRemindWindow>();
                        });
                        levelIdList.Add(show_comment_remind_with_levelId);
                        string newJson = JsonUtil.JsonHelper.ToJson(levelIdList);
                        PlayerPrefs.SetString(key, newJson);
                        PlayerPrefs.Save();
                    }
                }
            }
        }
        #endregion
    }
}
