/*
 * Lays out mixed text and sprite images inside an NGUI widget, wrapping content into rows whose
 * width limit is the widget's own width. SetText drives the pipeline: colour symbols are replaced,
 * ParseSymbol splits the string into text and image entries, ShowContent places pooled labels and
 * sprites at a moving cursor while recording rows in m_Rows, and ApplyLayout and ApplyFinalHeight
 * then align each row and size the widget to fit. Labels and sprites are cloned from two hidden
 * template children and recycled through idle and using lists, and every layout first returns them
 * all to the idle lists. The public setters call InitIfNeed first because layout needs m_Widget
 * and the templates. The static SplitRichText reuses the same parser to cut a string into one
 * self-contained tagged piece per character.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Game.UI.Define;
using Game.UI.Util;

namespace Game.UI
{
    /// <summary>
    /// ExecuteInEditMode makes Awake and LateUpdate run in the editor as well, and RequireComponent
    /// guarantees that GetComponent in InitWidget finds a UIWidget.
    /// </summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(UIWidget))]
    public class KYImageLabel : MonoBehaviour
    {
        /// <summary>
        /// 行信息：行高、行原点等
        /// </summary>
        [System.Serializable]
        class RowInfo
        {
            /// <summary>
            /// Set from a [left], [center] or [right] prefix by ParseAlign; AlignRows treats
            /// Default exactly like Left.
            /// </summary>
            public enum AlignType
            {
                Default = 0,
                Left = 1,
                Center = 2,
                Right = 3,
            }
            /// <summary>
            /// Local position of the first widget placed in the row; with top-left pivots its y is
            /// the top edge of the row and is zero or negative.
            /// </summary>
            public Vector2 origin;
            /// <summary>
            /// Height of the tallest widget in the row plus spacingY, so moving the cursor down by
            /// this value also leaves the vertical gap before the next row.
            /// </summary>
            public int height;
            /// <summary>
            /// Largest label font size seen in the row; CreateImage uses it as the fallback height
            /// for a sprite that is missing from its atlas.
            /// </summary>
            public int fontSize;
            public int spaceX;
            public AlignType align;

            public List<UIWidget> widgets = new List<UIWidget>();

            public RowInfo()
            {
            }

            public void Clear()
            {
                this.widgets.Clear();
                this.height = 0;
                this.fontSize = 0;
                this.spaceX = 0;
                this.origin = Vector2.zero;
                this.align = AlignType.Default;
            }

            /// <summary>
            /// Sums widget widths plus one gap between each neighbouring pair, e.g. widths 40, 30
            /// and 20 with spaceX 5 give 90 + 2*5 = 100; an empty row gives 0.
            /// </summary>
            public int CalculateTotalWidth()
            {
                int totalWidth = 0;
                int childCount = widgets.Count;
                for (int i=0; i<childCount; i++)
                {
                    totalWidth += widgets[i].width;
                }
                if (childCount > 0)
                    totalWidth += (childCount - 1) * spaceX;
                return totalWidth;
            }
        }

        /// <summary>
        /// 解析文本类型的结构体
        /// </summary>
        struct TextParseInfo
        {
            /// <summary>
            /// Text with any [ol] tags and outline parameter stripped; param holds the outline
            /// parameter, or null for plain text.
            /// </summary>
            public string destText;
            public string param;
            public TextParseInfo(string destText, string param)
            {
                this.destText = destText;
                this.param = param;
            }
        }

        [System.Serializable]
        class ContentlInfo
        {
            /// <summary>
            /// Display string: merged text for Text entries, or the part after any &lt;param&gt;
            /// prefix for Image entries, which CreateImage splits on '/'.
            /// </summary>
            public string value;
            public string param;
            public InfoType type;
            /// <summary>
            /// For images the raw content between [img] and [/img], parameter included; for text
            /// the whole chunk that went through ParseTextStr, which every piece split from that
            /// chunk shares.
            /// </summary>
            public string srcValue;
            /// <summary>
            /// Game objects created for this entry during layout; a long text entry gets one label
            /// per row segment.
            /// </summary>
            public List<GameObject> gos = new List<GameObject>();

            public ContentlInfo(string srcValue, string value, string param, InfoType type)
            {
                this.srcValue = srcValue;
                this.value = value;
                this.param = param;
                this.type = type;
            }

            public void Clear()
            {
                gos.Clear();
                value = null;
                param = null;
                srcValue = null;
            }
        }

        enum InfoType
        {
            Text = 0,
            Image = 1,
        }
         
        /// <summary>
        /// Chooses whether widgets shorter than their row sit against the row's top edge or its
        /// bottom edge.
        /// </summary>
        public enum LayoutStyle
        {
            TextOnTop = 0,
            TextOnBottom = 1,
        }

        [SerializeField]
        [HideInInspector]
        LayoutStyle m_LayoutStyle;

        /// <summary>
        /// Template label and sprite created by InitSrcWidget; Pop clones them when its idle list
        /// is empty, and at play time they stay hidden.
        /// </summary>
        [HideInInspector]
        public UILabel m_SrcLabel;
        [HideInInspector]
        public UISprite m_SrcSprite;
        /// <summary>
        /// Label pool: Pop moves an item from idle to using, Push moves it back, so each pooled
        /// label is in exactly one list; the lists are serialized so clones made in edit mode
        /// remain known after reload.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        List<UILabel> m_IdleLabelList = new List<UILabel>();
        [HideInInspector]
        [SerializeField]
        List<UILabel> m_UsingLabelList = new List<UILabel>();

        [SerializeField]
        [HideInInspector]
        List<UISprite> m_IdleSpriteList = new List<UISprite>();
        [HideInInspector]
        [SerializeField]
        List<UISprite> m_UsingSpriteList = new List<UISprite>();

        private UIWidget m_Widget;
        /// <summary>
        /// Only the width is compared in OnWidgetChange; the height is stored but changes to it
        /// never trigger a relayout, since ApplyFinalHeight writes the height itself.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private int m_OldWidgetWidth;
        [SerializeField]
        [HideInInspector]
        private int m_OldWidgetHeight;
        /// <summary>
        /// Set by the widget's onChange callback and consumed in LateUpdate, so a width change
        /// leads to at most one rebuild per frame.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private bool m_IsWidgetSizeChanged = false;
        /// <summary>
        /// The widget width is the wrap limit for every row and the reference width for centre and
        /// right alignment.
        /// </summary>
        private int maxRowWidth {
            get {
                if (m_Widget == null)
                    InitWidget();
                return m_Widget.width;
            }
        }
        [SerializeField]
        [HideInInspector]
        int m_OldWidgetDepth = 0;

        /// <summary>
        /// Not serialized, so it is false in each new instance; it keeps Awake from running twice
        /// when InitIfNeed called it before Unity did.
        /// </summary>
        bool m_IsAwake = false;
        /// <summary>
        /// Position the cursor returns to on every reset and at the start of each new row.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        int m_StartPosX;
        [SerializeField]
        [HideInInspector]
        int m_StartPosY;
        /// <summary>
        /// Layout cursor: x grows to the right and y moves further negative with each new row,
        /// because every widget uses a top-left pivot.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        int m_CurrentPosX;
        [HideInInspector]
        [SerializeField]
        int m_CurrentPosY;

        /// <summary>
        /// spacingX is both the gap between neighbouring widgets and each label's character
        /// spacing; spacingY is added to every row height.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        SpacingInfo m_Spacing = new SpacingInfo(0, 0);
        [System.Serializable]
        public struct SpacingInfo
        {
            public int spacingX;
            public int spacingY;
            public SpacingInfo(int spacingX, int spacingY)
            {
                this.spacingX = spacingX;
                this.spacingY = spacingY;
            }
        }

        /// <summary>
        /// Raw text as assigned, before colour symbols are replaced; layout always restarts from
        /// this value.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        string m_SrcText = string.Empty;
        [HideInInspector]
        [SerializeField]
        List<ContentlInfo> m_ContentInfoList = new List<ContentlInfo>();

        [SerializeField]
        [HideInInspector]
        List<RowInfo> m_Rows = new List<RowInfo>();

        /// <summary>
        /// Runs once, either from Unity or early from InitIfNeed; InitWidget must come first
        /// because InitSrcWidget and the depth copies read m_Widget.
        /// </summary>
        void Awake()
        {
            if (m_IsAwake)
                return;
            m_IsAwake = true;
            InitWidget();
            InitSrcWidget();
            m_SrcLabel.depth = m_Widget.depth;
            m_SrcSprite.depth = m_Widget.depth;
            // At play time the templates are hidden and everything is rebuilt from the stored
            // text: ClearAllPool destroys the clones serialized from edit mode, and checkIfEqual
            // false forces a layout even though the text is unchanged.
            if (Application.isPlaying)
            {
                m_SrcLabel.gameObject.SetActive(false);
                m_SrcSprite.gameObject.SetActive(false);
                string srcText = text;
                ClearAllPool();
                SetText(srcText, false);
            }
        }

        /// <summary>
        /// The depth is synchronised every frame, while a full rebuild happens only when
        /// OnWidgetChange saw a new width.
        /// </summary>
        void LateUpdate()
        {
            UpdateWidgetsDepthIfNeed();
            if (m_IsWidgetSizeChanged)
            {
                m_IsWidgetSizeChanged = false;
                SetText(text, false);
            }
        }

        /// <summary>
        /// Unhooks onChange so the widget stops calling into this component, then destroys the
        /// templates and every pooled clone at once.
        /// </summary>
        void OnDestroy()
        {
            if (m_Widget != null)
                m_Widget.onChange = null;
            if (m_SrcLabel != null)
            {
                GameObject.DestroyImmediate(m_SrcLabel.gameObject);
                m_SrcLabel = null;
            }
            if (m_SrcSprite != null)
            {
                GameObject.DestroyImmediate(m_SrcSprite.gameObject);
                m_SrcSprite = null;
            }
            ClearAllPool();
        }

        /// <summary>
        /// Lets the public setters work before Unity has called Awake; m_IsAwake then makes Unity's
        /// own Awake call return immediately.
        /// </summary>
        void InitIfNeed()
        {
            if (m_IsAwake == false)
                Awake();
        }

        public string text
        {
            get
            {
                return m_SrcText;
            }
            // Passes checkIfEqual true, so assigning the current text again does nothing.
            set
            {
                InitIfNeed();
                SetText(value, true);
            }
        }

        public LayoutStyle layoutStyle
        {
            get
            {
                return m_LayoutStyle;
            }
            // Only repositions the widgets already placed, vertically and horizontally; no labels
            // or sprites are recreated.
            set
            {
                InitIfNeed();
                if (value != m_LayoutStyle)
                {
                    m_LayoutStyle = value;
                    ApplyLayout(value);
                }
            }
        }

        public SpacingInfo spacing
        {
            get
            {
                return m_Spacing;
            }
            // A spacing change needs a full rebuild because spacingX changes label character
            // spacing and widths, and spacingY changes every row height.
            set
            {
                InitIfNeed();
                if (value.spacingX != m_Spacing.spacingX || value.spacingY != m_Spacing.spacingY)
                {
                    m_Spacing.spacingX = value.spacingX;
                    m_Spacing.spacingY = value.spacingY;
                    SetText(text, false);
                }
            }
        }

        public int currentWidth
        {
            get
            {
                return maxRowWidth;
            }
        }

        /// <summary>
        /// Reflects the height ApplyFinalHeight wrote during the last layout.
        /// </summary>
        public int currentHeight
        {
            get
            {
                if (m_Widget == null)
                    InitWidget();
                return m_Widget.height;
            }
        }

        /// <summary>
        /// Expects InitWidget and InitSrcWidget to have run; when the widget depth changes, the
        /// templates and every pooled widget, idle or in use, take the new depth.
        /// </summary>
        void UpdateWidgetsDepthIfNeed()
        {
            int newDepth = m_Widget.depth;
            if (m_OldWidgetDepth != newDepth)
            {
                m_OldWidgetDepth = newDepth;
                m_SrcLabel.depth = newDepth;
                m_SrcSprite.depth = newDepth;
                ForeachAllInPool((w) => 
                {
                    w.depth = newDepth;
                });
            }
        }

        /// <summary>
        /// Creates each template child only when its reference is null, so serialized templates are
        /// reused; a new template is placed at the widget centre, e.g. a 200x100 widget gives (100,
        /// -50).
        /// </summary>
        void InitSrcWidget()
        {
            if (m_SrcLabel == null)
            {
                m_SrcLabel = NGUITools.AddChild<UILabel>(this.gameObject);
                m_SrcLabel.fontStyle = FontStyle.Normal;
                m_SrcLabel.keepCrispWhenShrunk = UILabel.Crispness.Never;
                m_SrcLabel.applyGradient = false;
                m_SrcLabel.width = 100;
                m_SrcLabel.height = 100;
                m_SrcLabel.gameObject.name = "[src_label]";
                if (m_Widget != null)
                {
                    m_SrcLabel.transform.localPosition = new Vector3(m_Widget.width / 2f, -m_Widget.height / 2f, 0);
                }
            }
            if (m_SrcSprite == null)
            {
                m_SrcSprite = NGUITools.AddChild<UISprite>(this.gameObject);
                m_SrcSprite.width = 100;
                m_SrcSprite.height = 100;
                m_SrcSprite.gameObject.name = "[src_sprite]";
                if (m_Widget != null)
                {
                    m_SrcSprite.transform.localPosition = new Vector3(m_Widget.width / 2f, -m_Widget.height / 2f, 0);
                }
            }
        }

        /// <summary>
        /// Forcing a top-left pivot makes local (0, 0) the widget's top-left corner, which the
        /// cursor, row origins and ApplyFinalHeight all rely on.
        /// </summary>
        void InitWidget()
        {
            if (m_Widget == null)
            {
                m_Widget = GetComponent<UIWidget>();
                m_Widget.pivot = UIWidget.Pivot.TopLeft;
                m_OldWidgetWidth = m_Widget.width;
                m_OldWidgetHeight = m_Widget.height;
                m_OldWidgetDepth = m_Widget.depth;
                m_Widget.onChange = OnWidgetChange;
            }
        }

        /// <summary>
        /// The stored height is refreshed only together with a width change; a height-only change
        /// leaves the flag untouched.
        /// </summary>
        void OnWidgetChange()
        {
            int newWidth = m_Widget.width;
            int newHeight = m_Widget.height;
            if (m_OldWidgetWidth != newWidth)
            {
                m_OldWidgetWidth = newWidth;
                m_OldWidgetHeight = newHeight;
                m_IsWidgetSizeChanged = true;
            }
        }

        /// <summary>
        /// Does nothing while the template label has no font, and then the value is not stored
        /// either; otherwise a null value becomes empty.
        /// </summary>
        void SetText(string value, bool checkIfEqual)
        {
            if (m_SrcLabel.ambigiousFont == null)
                return;
            if (value == null)
                value = string.Empty;
            if (checkIfEqual && value == m_SrcText)
                return;
            m_SrcText = value;

            // When the widget is no wider than one font size, an empty string is laid out instead,
            // e.g. width 20 with fontSize 24, while m_SrcText keeps the real value for the next
            // rebuild after a width change.
            string ensuredValue = m_Widget.width <= m_SrcLabel.fontSize ? string.Empty : value;
            // Order matters: _Reset returns every widget to the pool and clears rows and entries,
            // colour symbols are replaced before parsing so their output is parsed too, then
            // widgets are placed, aligned and measured, and the collider is fitted last.
            _Reset();
            ReplaceColorSymbol(ref ensuredValue);
            ParseSymbol(ensuredValue, ref m_ContentInfoList);
            ShowContent(m_ContentInfoList);
            ApplyLayout(m_LayoutStyle);
            ApplyFinalHeight();
            NGUITools.UpdateWidgetCollider(this.gameObject);
        }

        /// <summary>
        /// 替换颜色符号
        /// </summary>
        static void ReplaceColorSymbol(ref string value)
        {
            // Each key is replaced everywhere in the string, in the dictionary's enumeration
            // order, so an earlier replacement can produce text that a later key matches.
            foreach (KeyValuePair<string, string> kvp in KYLabelSymbolDefine.text_color_symbol_map)
            {
                value = value.Replace(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// 解析符号
        /// </summary>
        static void ParseSymbol(string str, ref List<ContentlInfo> infoList)
        {
            // Appends to infoList and never clears it, so the caller clears it first. An [img]
            // counts only with a [/img] after it; otherwise the rest of the string, tag included,
            // is text. Example: "ab[img]<0.5>ui/icon[/img]cd" gives text "ab", image value
            // "ui/icon" with param "0.5", then text "cd". An empty string adds nothing.
            if (infoList == null)
                infoList = new List<ContentlInfo>();
            int currentIndex = 0;
            while (currentIndex < str.Length)
            {
                bool hasImgSymbol = false;
                // 检测是不是图片
                int imgTagStartIndex = str.IndexOf("[img]", currentIndex);
                if (imgTagStartIndex > -1)
                {
                    int imgTagEndIndex = str.IndexOf("[/img]", imgTagStartIndex);
                    if (imgTagEndIndex > -1)
                    {
                        int imgStartLength = "[img]".Length;
                        int imgEndLength = "[/img]".Length;
                        // 添加img前的文本
                        string srcText = str.Substring(currentIndex, imgTagStartIndex - currentIndex);
                        AddTextInfoToList_AndParse(srcText, ref infoList);
                        // 添加img数据
                        string originImg = str.Substring(imgTagStartIndex + imgStartLength, imgTagEndIndex - (imgTagStartIndex + imgStartLength));
                        string parsedImgStr, imgParam;
                        ParseImageStr(originImg, out parsedImgStr, out imgParam);
                        AddInfoToList(originImg, parsedImgStr, imgParam, InfoType.Image, ref infoList);
                        // 修改currentIndex
                        currentIndex = imgTagEndIndex + imgEndLength;
                        hasImgSymbol = true;
                    }
                }
                if (!hasImgSymbol)
                {
                    // 找不到img, 认为剩下的都是Text
                    string restText = str.Substring(currentIndex);
                    AddTextInfoToList_AndParse(restText, ref infoList);
                    break;
                }
            }
        }

        /// <summary>
        /// 解析文本类型
        /// </summary>
        static void ParseTextStr(string srcTextStr, out List<TextParseInfo> result)
        {
            // Returns null for a null or empty string. An [ol] with no [/ol] runs to the end of
            // the string, and the index then passes the length and ends the loop. Example:
            // "x[ol]<a0b0c0>y[/ol]z" gives ("x", null), ("y", "a0b0c0"), ("z", null); empty pieces
            // are dropped later by AddInfoToList.
            result = null;
            if (!string.IsNullOrEmpty(srcTextStr))
            {
                result = new List<TextParseInfo>();
                int currentIndex = 0;
                while (currentIndex < srcTextStr.Length)
                {
                    bool hasSymbol = false;
                    int olTagStartIndex = srcTextStr.IndexOf("[ol]", currentIndex);
                    if (olTagStartIndex > -1)
                    {
                        int olTagEndIndex = srcTextStr.IndexOf("[/ol]", olTagStartIndex);
                        if (olTagEndIndex == -1)
                            olTagEndIndex = srcTextStr.Length;
                        int olStartLength = "[ol]".Length;
                        int olEndLength = "[/ol]".Length;
                        // 添加ol前的文本
                        string srcText = srcTextStr.Substring(currentIndex, olTagStartIndex - currentIndex);
                        result.Add(new TextParseInfo(srcText, null));
                        // 添加ol数据
                        string originOl = srcTextStr.Substring(olTagStartIndex + olStartLength, olTagEndIndex - (olTagStartIndex + olStartLength));
                        string parsedOlStr, olParam;
                        ParseOutline(originOl, out parsedOlStr, out olParam);
                        result.Add(new TextParseInfo(parsedOlStr, olParam));
                        // 修改currentIndex
                        currentIndex = olTagEndIndex + olEndLength;
                        hasSymbol = true;
                    }

                    if (!hasSymbol)
                    {
                        // 找不到ol, 认为剩下的都是Text
                        string restText = srcTextStr.Substring(currentIndex);
                        result.Add(new TextParseInfo(restText, null));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Without a leading "&lt;...&gt;" the whole string is kept and the six-character default
        /// parameter is used, so a bare [ol] still gets an outline. Example: "&lt;a0b0c0&gt;hi"
        /// gives param "a0b0c0" and text "hi"; a "&lt;" with no "&gt;" leaves the input unchanged.
        /// </summary>
        static void ParseOutline(string srcOutlineTextStr, out string outlineTxtStr, out string outlineParam)
        {
            outlineTxtStr = srcOutlineTextStr;
            outlineParam = "000000";
            if (!string.IsNullOrEmpty(srcOutlineTextStr) && srcOutlineTextStr.StartsWith("<"))
            {
                int paramStartLength = "<".Length;
                int paramEndLength = ">".Length;
                int endIndex = srcOutlineTextStr.IndexOf(">", paramStartLength);
                if (endIndex > -1)
                {
                    outlineParam = srcOutlineTextStr.Substring(paramStartLength, endIndex - paramStartLength);
                    outlineTxtStr = srcOutlineTextStr.Substring(endIndex + paramEndLength);
                }
            }
        }

        /// <summary>
        /// Same prefix split as ParseOutline, but a missing parameter stays null, which
        /// ParseImgParam reads as full size.
        /// </summary>
        static void ParseImageStr(string srcImageStr, out string imgStr, out string imgParam)
        {
            imgStr = srcImageStr;
            imgParam = null;
            if (!string.IsNullOrEmpty(srcImageStr) && srcImageStr.StartsWith("<"))
            {
                int paramStartLength = "<".Length;
                int paramEndLength = ">".Length;
                int endIndex = srcImageStr.IndexOf(">", paramStartLength);
                if (endIndex > -1)
                {
                    imgParam = srcImageStr.Substring(paramStartLength, endIndex - paramStartLength);
                    imgStr = srcImageStr.Substring(endIndex + paramEndLength);
                }
            }
        }

        static void AddTextInfoToList_AndParse(string srcTextStr, ref List<ContentlInfo> infoList)
        {
            List<TextParseInfo> splitList;
            ParseTextStr(srcTextStr, out splitList);
            if (splitList != null)
            {
                for (int i = 0; i < splitList.Count; i++)
                {
                    AddInfoToList(srcTextStr, splitList[i].destText, splitList[i].param, InfoType.Text, ref infoList);
                }
            }
        }

        /// <summary>
        /// Empty strings are skipped. A text piece whose parameter equals the last entry's
        /// parameter (null matches null) is appended to that entry, which keeps the first srcValue;
        /// images always get their own entry.
        /// </summary>
        static void AddInfoToList(string srcStr, string infoStr, string param, InfoType infoType, ref List<ContentlInfo> infoList)
        {
            if (!string.IsNullOrEmpty(infoStr) && infoStr.Length > 0)
            {
                bool add = false;
                if (infoType == InfoType.Text)
                {
                    if (infoList.Count > 0)
                    {
                        ContentlInfo finalInfo = infoList[infoList.Count - 1];
                        if (finalInfo.type == InfoType.Text && finalInfo.param == param)
                        {
                            finalInfo.value += infoStr;
                            add = true;
                        }
                    }
                }
                else if (infoType == InfoType.Image)
                {
                }

                if (add == false)
                {
                    infoList.Add(new ContentlInfo(srcStr, infoStr, param, infoType));
                }
            }
        }

        /// <summary>
        /// layoutCache carries, from one entry to the next, whether the previous text ended at an
        /// explicit newline and which alignment it had. A text entry after such a newline starts a
        /// new row and checks for an alignment tag; an image that is placed uses up the pending new
        /// row, while a failed image has already been laid out as text, which updates the cache
        /// itself.
        /// </summary>
        void ShowContent(List<ContentlInfo> infoList)
        {
            LayoutInfoCache layoutCache = default(LayoutInfoCache);
            layoutCache.isNewRow = false;
            layoutCache.align = RowInfo.AlignType.Default;
            for (int i = 0; i < infoList.Count; i++)
            {
                ContentlInfo tmpInfo = infoList[i];
                switch (tmpInfo.type)
                {
                    case InfoType.Text:
                        CreateTextLabel(ref layoutCache, tmpInfo.value, tmpInfo.param, tmpInfo, layoutCache.isNewRow, layoutCache.isNewRow);
                        break;
                    case InfoType.Image:
                        bool succ = CreateImage(ref layoutCache, tmpInfo.value, tmpInfo.param, tmpInfo);
                        if (succ)
                        {
                            layoutCache.isNewRow = false;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Only y is changed here; AlignRows then sets x for every widget, so both settings apply
        /// after each call.
        /// </summary>
        void ApplyLayout(LayoutStyle layout)
        {
            switch (layout)
            {
                case LayoutStyle.TextOnTop:
                    {
                        foreach (RowInfo row in m_Rows)
                        {
                            foreach (UIWidget widget in row.widgets)
                            {
                                // 紧贴行顶部对齐
                                Vector3 widgetPos = widget.transform.localPosition;
                                // Row origin y is the row's top edge, so every widget's top lines
                                // up with it.
                                widgetPos.y = row.origin.y;
                                widget.transform.localPosition = widgetPos;
                            }
                        }
                    }
                    break;
                case LayoutStyle.TextOnBottom:
                    {
                        foreach (RowInfo row in m_Rows)
                        {
                            foreach (UIWidget widget in row.widgets)
                            {
                                // 紧贴行底部对齐
                                Vector3 widgetPos = widget.transform.localPosition;
                                // Puts each widget's bottom on the row's lower edge, spacingY
                                // included, e.g. origin.y -30, row height 28 and widget height 16
                                // give -30 - 28 + 16 = -42.
                                widgetPos.y = row.origin.y - row.height + widget.height;
                                widget.transform.localPosition = widgetPos;
                            }
                        }
                    }
                    break;
            }

            AlignRows(maxRowWidth);
        }

        /// <summary>
        /// Replaces the x positions set during placement; left-aligned rows restart at 0, not at
        /// m_StartPosX. Example with maxWidth 300 and a total width of 100: centre starts at 100
        /// and right starts at 200.
        /// </summary>
        void AlignRows(int maxWidth)
        {
            foreach (RowInfo row in m_Rows)
            {
                switch(row.align)
                {
                    case RowInfo.AlignType.Default:
                    case RowInfo.AlignType.Left:
                        {
                            int startX = 0;
                            _DoHorizontalAlign(startX, row.spaceX, row.widgets);
                        }
                        break;
                    case RowInfo.AlignType.Center:
                        {
                            int totalWidth = row.CalculateTotalWidth();
                            int startX = Mathf.RoundToInt((maxWidth - totalWidth) / 2f);
                            _DoHorizontalAlign(startX, row.spaceX, row.widgets);
                        }
                        break;
                    case RowInfo.AlignType.Right:
                        {
                            int totalWidth = row.CalculateTotalWidth();
                            int startX = maxWidth - totalWidth;
                            _DoHorizontalAlign(startX, row.spaceX, row.widgets);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Lays the widgets out side by side from startX, e.g. start 100, widths 40 and 30 with
        /// spaceX 5 give x = 100 and 145.
        /// </summary>
        void _DoHorizontalAlign(int startX, int spaceX, List<UIWidget> widgets)
        {
            int curX = startX;
            for (int i=0; i<widgets.Count; i++)
            {
                Vector3 widgetPos = widgets[i].transform.localPosition;
                widgetPos.x = curX;
                widgets[i].transform.localPosition = widgetPos;
                curX += widgets[i].width + spaceX;
            }
        }

        /// <summary>
        /// Only a tag at the very start of the string counts, matched without regard to case, and
        /// tags are tried in the order left, centre, right. Example: "[CENTER]abc" returns Center
        /// with "abc"; a string with no tag comes back unchanged as Default.
        /// </summary>
        static RowInfo.AlignType ParseAlign(string srcStr, out string outStr)
        {
            string alignLeftSymbol = "[left]";
            string alignCenterSymbol = "[center]";
            string alignRightSymbol = "[right]";
            if (srcStr.Length >= alignLeftSymbol.Length)
            {
                string contentStr = srcStr.Substring(0, alignLeftSymbol.Length);
                if (contentStr != null && string.Compare(contentStr, alignLeftSymbol, true) == 0)
                {
                    outStr = srcStr.Remove(0, alignLeftSymbol.Length);
                    return RowInfo.AlignType.Left;
                }
            }
            if (srcStr.Length >= alignCenterSymbol.Length)
            {
                string contentStr = srcStr.Substring(0, alignCenterSymbol.Length);
                if (contentStr != null && string.Compare(contentStr, alignCenterSymbol, true) == 0)
                {
                    outStr = srcStr.Remove(0, alignCenterSymbol.Length);
                    return RowInfo.AlignType.Center;
                }
            }
            if (srcStr.Length >= alignRightSymbol.Length)
            {
                string contentStr = srcStr.Substring(0, alignRightSymbol.Length);
                if (contentStr != null && string.Compare(contentStr, alignRightSymbol, true) == 0)
                {
                    outStr = srcStr.Remove(0, alignRightSymbol.Length);
                    return RowInfo.AlignType.Right;
                }
            }
            outStr = srcStr;
            return RowInfo.AlignType.Default;
        }

        /// <summary>
        /// The last row's top distance from the widget top plus its height gives the content
        /// height, less the final spacingY gap, e.g. origin.y -56, height 28 and spacingY 4 give 56
        /// + 28 - 4 = 80; with no rows the height is left alone.
        /// </summary>
        void ApplyFinalHeight()
        {
            if (m_Rows.Count > 0)
            {
                RowInfo finalRow = m_Rows[m_Rows.Count - 1];
                m_Widget.height = Mathf.CeilToInt(Mathf.Abs(finalRow.origin.y)) + finalRow.height - m_Spacing.spacingY;
            }
        }

        /// <summary>
        /// Returns the cursor to the start, empties the entries and rows, and moves every label and
        /// sprite in use back to the idle pool, deactivated, so the next layout reuses them.
        /// </summary>
        void _Reset()
        {
            m_CurrentPosX = m_StartPosX;
            m_CurrentPosY = m_StartPosY;

            for (int i = 0; i < m_ContentInfoList.Count; i++)
            {
                m_ContentInfoList[i].Clear();
            }
            m_ContentInfoList.Clear();

            for (int i = 0; i < m_Rows.Count; i++)
            {
                m_Rows[i].Clear();
            }
            m_Rows.Clear();

            PushAll();
        }

        private struct LayoutInfoCache 
        {
            public bool isNewRow;
            public RowInfo.AlignType align;
        }

        /// <summary>
        /// Places one label for the part of the text that fits on the current row, then calls
        /// itself on the remainder, which always starts on a new row. isNewRowInfo moves the cursor
        /// to the next row first; checkAlign, true only after an explicit newline, makes it look
        /// for an alignment tag.
        /// </summary>
        void CreateTextLabel(ref LayoutInfoCache layoutCache, string value, string param, ContentlInfo info, bool isNewRowInfo = false, bool checkAlign = false)
        {
            // Moving down by the current row height already includes spacingY, since UpdateRowInfo
            // adds it to every row height.
            if (isNewRowInfo)
            {
                m_CurrentPosX = m_StartPosX;
                m_CurrentPosY -= GetCurrentRowHeight();
            }

            // 解析对齐类型
            string cutValue;
            RowInfo.AlignType align = RowInfo.AlignType.Default;
            // Before any row exists, or after an explicit newline, the leading alignment tag is
            // read. A wrapped continuation inherits the last row's alignment; a label that stays
            // on the current row gets Default, which UpdateRowInfo ignores because it only uses
            // alignment when it creates a row.
            if (checkAlign || IsRowJustBegin())
            {
                // 是行首，检查对齐类型
                align = ParseAlign(value, out cutValue);
            }
            else
            {
                cutValue = value;
                align = isNewRowInfo ? GetLastRowAlign() : RowInfo.AlignType.Default;
            }
            value = cutValue;

            string textOutput;
            char cutOffSymbol = '\u0007';
            UILabel label = PopLabel();
            label.pivot = UIWidget.Pivot.TopLeft;
            // The label is limited to the width still free on this row, at least 1, e.g.
            // maxRowWidth 300 with the cursor at 250 gives 50.
            label.width = Mathf.Max(1, maxRowWidth - m_CurrentPosX);
            label.overflowMethod = UILabel.Overflow.ResizeHeight;
            KYTextUtil.WrapText(label, value, out textOutput, cutOffSymbol);

            // 是不是超出宽度
            int cutIndex = textOutput.IndexOf(cutOffSymbol);
            // 或者出现了换行符
            int indexOfChar = textOutput.IndexOf("\n");
            bool isNewRow = false;
            string destText;
            int removeCharCount;
            // The output is cut at whichever of a newline or the marker comes first. A newline
            // sets isNewRow, so the remainder is checked for an alignment tag; a marker alone
            // means the text ran out of width, and the remainder moves to the next row without
            // that check.
            if (cutIndex > -1)
            {
                if (indexOfChar > -1 && indexOfChar < cutIndex)
                {
                    // 因为换行符而被截取
                    destText = textOutput.Substring(0, indexOfChar);
                    removeCharCount = "\n".Length;
                    isNewRow = true;
                }
                else
                {
                    // 因为宽度不足而被截取
                    destText = textOutput.Substring(0, cutIndex);
                    removeCharCount = 1; // 1代表去掉cutOffSymbol这个符号
                }
            }
            else
            {
                if (indexOfChar > -1)
                {
                    // 因为换行符而被截取
                    destText = textOutput.Substring(0, indexOfChar);
                    removeCharCount = "\n".Length;
                    isNewRow = true;
                }
                else
                {
                    //无截取
                    destText = textOutput;
                    removeCharCount = 0;
                }
            }

            // 解析描边类型
            UILabel.Effect effect;
            Color effectColor;
            ParseTxtParam(param, out effect, out effectColor);

            if (label.text == destText)
            {
                // 如果文本未发生变化，会导致真实的文本宽度无法获取，会导致死循环
                label.text = string.Empty;
                label.width = 0;
            }
            // ResizeFreely lets the label size itself to destText, so the width and height read
            // next are the real text size.
            label.overflowMethod = UILabel.Overflow.ResizeFreely;
            label.text = destText;
            label.effectStyle = effect;
            label.effectColor = effectColor;

            label.transform.localPosition = new Vector3(m_CurrentPosX, m_CurrentPosY);
            info.gos.Add(label.gameObject);

            // The cursor advances by the measured width plus the gap, and the label's height can
            // raise the height of the current row.
            m_CurrentPosX += label.width + m_Spacing.spacingX;
            UpdateRowInfo(label.height, isNewRowInfo, label, align, m_Spacing.spacingX, m_Spacing.spacingY);

            //剩余字符串
            string remainStr = textOutput.Remove(0, destText.Length + removeCharCount);
            // Removes destText and the single marker or newline after it, e.g. output "abc",
            // marker, "def" leaves "def". Any other markers are stripped from the remainder
            // because the recursive call wraps it again at a fresh row width.
            if (remainStr.Length > 0)
            {
                // 移除cutOffSymbol符号
                remainStr = remainStr.Replace(cutOffSymbol.ToString(), string.Empty);

                if (!isNewRow)
                {
                    // remainStr开头没有 [cc] 之类的NGUI颜色截取符号，尝试将 destText 中最后的截取符号加给下一次绘制
                    KYTextUtil.NGUISymbolInfo[] cutoffSymbols = KYTextUtil.GetCutoffSymbols(destText);
                    if (cutoffSymbols != null)
                        remainStr = KYTextUtil.AddSymbolsStarting(remainStr, cutoffSymbols);
                }

                //递归
                CreateTextLabel(ref layoutCache, remainStr, param, info, true, isNewRow);
            }
            else
            {
                // Only the last segment records its state. Text that ends exactly at a newline
                // leaves an empty remainder with isNewRow true, so the next entry starts on a new
                // row.
                layoutCache.isNewRow = isNewRow;
                layoutCache.align = align;
            }
        }

        /// <summary>
        /// Value must split on '/' into at least an atlas and a sprite name, e.g. "common/icon"
        /// gives atlas "common" and sprite "icon", and any further parts are ignored. With fewer
        /// parts, or with an unknown atlas, the value is shown as plain text and false is returned.
        /// </summary>
        private bool CreateImage(ref LayoutInfoCache layoutCache, string value, string param, ContentlInfo info)
        {
            string[] strArray = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            if (strArray.Length < 2)
            {
                CreateTextLabel(ref layoutCache, value, null, info);
                return false;
            }
            string atlasName = strArray[0];
            string spriteName = strArray[1];
            UIAtlas atlas = LoadAtlas(atlasName);
            if (atlas == null)
            {
                Debug.LogWarning(string.Format("图文混排：未找到图集!, atlasName = {0}, spriteName = {1}, gameObject = {2}", atlasName, spriteName, gameObject));
                CreateTextLabel(ref layoutCache, value, null, info);
                return false;
            }

            float imgSizePercent;
            ParseImgParam(param, out imgSizePercent);

            UISprite sprite = PopSprite();
            sprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
            sprite.atlas = atlas;
            sprite.spriteName = spriteName;
            sprite.pivot = UIWidget.Pivot.TopLeft;
            // A known sprite gets its native size first and is then scaled, e.g. 40x40 at 0.5
            // becomes 20x20; a missing sprite gets a 50-wide box as tall as the row's font size,
            // or 50 when the row has no labels.
            if (atlas.GetSprite(spriteName) != null)
            {
                sprite.MakePixelPerfect();
                sprite.width = Mathf.RoundToInt(sprite.width * imgSizePercent);
                sprite.height = Mathf.RoundToInt(sprite.height * imgSizePercent);
            }
            else
            {
                int curRowFontSize = GetCurrentRowFontSize();
                sprite.width = 50;
                sprite.height = curRowFontSize <= 0 ? 50 : curRowFontSize;
                Debug.LogWarning(string.Format("图文混排：图集中未找到精灵!, atlasName = {0}, spriteName = {1}, gameObject = {2}", atlasName, spriteName, gameObject));
            }

            bool createNewRow = false;
            // The image wraps when it would pass the row width, e.g. width 300, cursor 280 and a
            // 40-wide image gives 320 > 300, or when the preceding text ended at an explicit
            // newline.
            if (maxRowWidth < m_CurrentPosX + sprite.width || layoutCache.isNewRow)
            {
                m_CurrentPosX = m_StartPosX;
                m_CurrentPosY -= GetCurrentRowHeight();
                createNewRow = true;
            }
            sprite.transform.localPosition = new Vector3(m_CurrentPosX, m_CurrentPosY);
            info.gos.Add(sprite.gameObject);

            m_CurrentPosX += sprite.width + spacing.spacingX;
            // The alignment comes from the preceding text entry and only matters when this sprite
            // starts a new row.
            UpdateRowInfo(sprite.height, createNewRow, sprite, layoutCache.align, m_Spacing.spacingX, m_Spacing.spacingY);
            return true;
        }

        /// <summary>
        /// A row is created when asked for or when none exists, taking its origin from the new
        /// widget and its height from that widget plus spaceY; otherwise the current row only
        /// grows, e.g. widgets 24 and 40 high with spaceY 4 give 44.
        /// </summary>
        void UpdateRowInfo(int curWidgetHeight, bool createNewRow, UIWidget newWidget, RowInfo.AlignType align, int spaceX, int spaceY)
        {
            // 记录rowInfo
            bool createNewRowInfo = createNewRow || m_Rows.Count == 0;
            RowInfo rowInfo;
            if (createNewRowInfo)
            {
                rowInfo = new RowInfo();
                rowInfo.origin = newWidget.transform.localPosition;
                rowInfo.height = curWidgetHeight + spaceY;
                rowInfo.align = align;
                rowInfo.spaceX = spaceX;
                m_Rows.Add(rowInfo);
            }
            else
            {
                rowInfo = m_Rows[m_Rows.Count - 1];
                if (rowInfo.height < curWidgetHeight + spaceY)
                    rowInfo.height = curWidgetHeight + spaceY;
            }

            if (newWidget != null)
            {
                rowInfo.widgets.Add(newWidget);
                if (newWidget is UILabel)
                {
                    UILabel label = newWidget as UILabel;
                    if (rowInfo.fontSize < label.fontSize)
                        rowInfo.fontSize = label.fontSize;
                }
            }
        }

        /// <summary>
        /// Returns 0 before any row exists, so the first new-row step leaves the cursor's y
        /// unchanged.
        /// </summary>
        int GetCurrentRowHeight()
        {
            if (m_Rows.Count > 0)
            {
                RowInfo curRowInfo = m_Rows[m_Rows.Count - 1];
                return curRowInfo.height;
            }
            return 0;
        }

        int GetCurrentRowFontSize()
        {
            if (m_Rows.Count > 0)
            {
                RowInfo curRowInfo = m_Rows[m_Rows.Count - 1];
                return curRowInfo.fontSize;
            }
            return 0;
        }

        /// <summary>
        /// True only before the first widget is placed, not at the start of each later row.
        /// </summary>
        bool IsRowJustBegin()
        {
            return m_Rows.Count == 0;
        }

        RowInfo.AlignType GetLastRowAlign()
        {
            if (m_Rows.Count > 0)
            {
                RowInfo curRowInfo = m_Rows[m_Rows.Count - 1];
                return curRowInfo.align;
            }
            return RowInfo.AlignType.Default;
        }

        /// <summary>
        /// A null parameter means no outline and returns false. Six characters are read as an RGB
        /// hex colour and eight as RGBA, and any other non-null value gives a black outline; every
        /// non-null value returns true, which SplitRichText uses to decide whether to wrap
        /// characters in [ol].
        /// </summary>
        static bool ParseTxtParam(string txtParam, out UILabel.Effect effect, out Color effectColor)
        {
            effect = UILabel.Effect.None;
            effectColor = Color.black;
            if (txtParam == null)
                return false;
            if (txtParam.Length == 6)
            {
                effect = UILabel.Effect.Outline8;
                effectColor = NGUIText.ParseColor24(txtParam, 0);
                return true;
            }
            else if (txtParam.Length == 8)
            {
                effect = UILabel.Effect.Outline8;
                effectColor = NGUIText.ParseColor32(txtParam, 0);
                return true;
            }
            effect = UILabel.Effect.Outline8;
            effectColor = Color.black;
            return true;
        }

        /// <summary>
        /// Missing or unparsable values give 1, and negative values are clamped to 0;
        /// float.TryParse follows the current culture's decimal separator.
        /// </summary>
        void ParseImgParam(string imgParam, out float imgSizePercent)
        {
            imgSizePercent = 1;
            float percent;
            if (!string.IsNullOrEmpty(imgParam) && float.TryParse(imgParam, out percent))
            {
                imgSizePercent = Mathf.Max(0, percent);
            }
        }

        UIAtlas LoadAtlas(string atlasName)
        {
            return UnitySingleton<ResourceManager>.Instance.GetUIAtlas(atlasName);
        }

        /// <summary>
        /// Always takes index 0 because Push removes the item from the using list, even when its
        /// checks fail, so each loop ends.
        /// </summary>
        void PushAll()
        {
            while (m_UsingLabelList.Count > 0)
            {
                PushLabel(m_UsingLabelList[0]);
            }

            while (m_UsingSpriteList.Count > 0)
            {
                PushSprite(m_UsingSpriteList[0]);
            }
        }

        /// <summary>
        /// Destroyed Unity objects compare equal to null, so such entries are skipped before all
        /// four lists are emptied.
        /// </summary>
        void ClearAllPool()
        {
            ForeachAllInPool((w) =>
            {
                if (w != null)
                {
                    GameObject.DestroyImmediate(w.gameObject);
                }
            });
            m_IdleLabelList.Clear();
            m_UsingLabelList.Clear();
            m_IdleSpriteList.Clear();
            m_UsingSpriteList.Clear();
        }

        /// <summary>
        /// Visits idle labels, labels in use, idle sprites, then sprites in use.
        /// </summary>
        void ForeachAllInPool(Action<UIWidget> onForeach)
        {
            if (onForeach != null)
            {
                for (int i = 0; i < m_IdleLabelList.Count; i++)
                {
                    onForeach(m_IdleLabelList[i]);
                }
                for (int i = 0; i < m_UsingLabelList.Count; i++)
                {
                    onForeach(m_UsingLabelList[i]);
                }
                for (int i = 0; i < m_IdleSpriteList.Count; i++)
                {
                    onForeach(m_IdleSpriteList[i]);
                }
                for (int i = 0; i < m_UsingSpriteList.Count; i++)
                {
                    onForeach(m_UsingSpriteList[i]);
                }
            }
        }

        /// <summary>
        /// Copies the template's font settings on every pop so reused labels follow later template
        /// changes, and empties the text and width so the label is measured from scratch.
        /// </summary>
        UILabel PopLabel()
        {
            UILabel item = Pop(m_IdleLabelList, m_UsingLabelList, m_SrcLabel);
            item.fontSize = m_SrcLabel.fontSize;
            item.keepCrispWhenShrunk = m_SrcLabel.keepCrispWhenShrunk;
            item.applyGradient = m_SrcLabel.applyGradient;
            item.gradientTop = m_SrcLabel.gradientTop;
            item.gradientBottom = m_SrcLabel.gradientBottom;
            item.useFloatSpacing = false;
            item.spacingX = m_Spacing.spacingX;
            item.spacingY = 0;
            item.color = m_SrcLabel.color;
            item.text = string.Empty;
            item.width = 0;
            return item;
        }

        bool PushLabel(UILabel label)
        {
            return Push(m_IdleLabelList, m_UsingLabelList, label);
        }

        UISprite PopSprite()
        {
            return Pop(m_IdleSpriteList, m_UsingSpriteList, m_SrcSprite);
        }

        bool PushSprite(UISprite sprite)
        {
            return Push(m_IdleSpriteList, m_UsingSpriteList, sprite);
        }

        /// <summary>
        /// Reuses the oldest idle item when there is one; otherwise it clones the template under
        /// this transform, keeping local values. SetActive(true) is needed because clones copy the
        /// template's hidden state at play time. Returns null only when there is neither an idle
        /// item nor a template.
        /// </summary>
        T Pop<T>(List<T> idleList, List<T> usingList, T prefab) where T : Component
        {
            if (idleList.Count > 0)
            {
                T item = idleList[0];
                usingList.Add(item);
                idleList.RemoveAt(0);
                item.gameObject.SetActive(true);
                return item;
            }
            else if (prefab != null)
            {
                var item = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
                item.transform.SetParent(this.transform, false);
                item.gameObject.SetActive(true);
                usingList.Add(item);
                return item;
            }
            return null;
        }

        /// <summary>
        /// Only an item in the using list is deactivated, given a reset transform and moved to the
        /// idle list; anything else is just removed from the using list and false is returned.
        /// </summary>
        bool Push<T>(List<T> idleList, List<T> usingList, T obj) where T : Component
        {
            if (obj != null && usingList.Exists(x => x == obj))
            {
                obj.gameObject.SetActive(false);
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;
                idleList.Add(obj);
                usingList.Remove(obj);
                return true;
            }
            usingList.Remove(obj);
            return false;
        }

        /// <summary>
        /// 分割图文信息
        /// </summary>
        public static string[] SplitRichText(string srcText)
        {
            // Returns null for null or empty input. Otherwise each returned piece stands for one
            // visible character and carries its own tags: "ab[img]x/y[/img]" gives "a", "b",
            // "[img]x/y[/img]", and an outlined "[ol]<p>hi[/ol]" gives "[ol]<p>h" and "i[/ol]".
            if (string.IsNullOrEmpty(srcText))
                return null;

            List<ContentlInfo> infoList = new List<ContentlInfo>();
            //替换颜色符号
            ReplaceColorSymbol(ref srcText);
            // Alignment positions are recorded before the tags are removed, with the tag lengths
            // already subtracted, so they index the stripped text that ParseSymbol then splits.
            List<SplitAlignInfo> alignInfos = Split_ProcessAlign(srcText);
            Split_RemoveAlignSymbol(ref srcText);
            ParseSymbol(srcText, ref infoList);

            List<string> processResult = new List<string>();
            StringBuilder sb = new StringBuilder();
            foreach (ContentlInfo info in infoList)
            {
                sb.Remove(0, sb.Length);

                string srcContentStr = info.srcValue;
                string contentStr = info.value;
                string param = info.param;
                InfoType type = info.type;
                switch (type)
                {
                    case InfoType.Text:
                        {
                            UILabel.Effect effect;
                            Color effectColor;
                            bool hasParam = ParseTxtParam(param, out effect, out effectColor);
                            int currentIndex = 0;
                            bool hasOl = false;
                            while (true)
                            {
                                sb.Remove(0, sb.Length);
                                // Each step appends the next piece from
                                // KYTextUtil.GetNextCharacter and advances by its length; an empty
                                // result ends the entry.
                                string ch = KYTextUtil.GetNextCharacter(contentStr, currentIndex);
                                if (string.IsNullOrEmpty(ch))
                                    break;
                                if (currentIndex == 0 && hasParam)
                                {
                                    sb.Append("[ol]");
                                    sb.Append("<");
                                    sb.Append(param);
                                    sb.Append(">");
                                    hasOl = true;
                                }
                                sb.Append(ch);
                                processResult.Add(sb.ToString());
                                currentIndex += ch.Length;
                            }
                            // The closing tag is added to the last piece produced so far, which
                            // belongs to this entry because hasOl is set only once this entry has
                            // produced a piece.
                            if (processResult.Count > 0 && hasOl)
                            {
                                string finalChar = processResult[processResult.Count - 1];
                                finalChar += "[/ol]";
                                processResult[processResult.Count - 1] = finalChar;
                            }
                        }
                        break;
                    case InfoType.Image:
                        // Uses srcValue, so any <param> prefix is kept inside the rebuilt image
                        // tag.
                        if (!string.IsNullOrEmpty(srcContentStr))
                        {
                            sb.Append("[img]");
                            sb.Append(srcContentStr);
                            sb.Append("[/img]");
                            processResult.Add(sb.ToString());
                        }
                        break;
                }
            }

            Split_AddAlignSymbol(alignInfos, ref processResult);

            return processResult.ToArray();
        }

        static void Split_RemoveAlignSymbol(ref string srcText)
        {
            srcText = srcText.Replace("[left]", string.Empty);
            srcText = srcText.Replace("[center]", string.Empty);
            srcText = srcText.Replace("[right]", string.Empty);
        }

        /// <summary>
        /// Walks the text row by row, keeping a running offset into the tag-free text; each row
        /// counts its length plus one for the newline, minus the length of a leading alignment tag.
        /// Example: "ab\n[right]cd" records Right at offset 3.
        /// </summary>
        static List<SplitAlignInfo> Split_ProcessAlign(string srcText)
        {
            string[] rows = srcText.Split(new string[] { "\n" }, StringSplitOptions.None);
            if (rows.Length > 0)
            {
                List<SplitAlignInfo> alignInfos = new List<SplitAlignInfo>();
                // 预处理对齐属性
                int scanIndex = 0;
                foreach (string rowStr in rows)
                {
                    int thisRowCount = rowStr.Length + "\n".Length;
                    string _;
                    RowInfo.AlignType align = ParseAlign(rowStr, out _);
                    if (align != RowInfo.AlignType.Default)
                    {
                        // 记录有对齐处理的字符串下标
                        alignInfos.Add(new SplitAlignInfo(align, scanIndex));
                        // 删除对齐类型标签字符长度
                        thisRowCount -= AlignToString(align).Length;
                    }
                    scanIndex += thisRowCount;
                }

                return alignInfos;
            }
            return null;
        }

        /// <summary>
        /// charIndex is the total length of the pieces passed so far. The piece that starts exactly
        /// at a recorded offset gets the alignment tag as a prefix; reaching a later offset first
        /// stops the search with no prefix. preIndex makes each search start after the previous
        /// stop. Example: offset 3 over pieces "a", "b", "\n", "c", "d" turns "c" into "[right]c".
        /// </summary>
        static void Split_AddAlignSymbol(List<SplitAlignInfo> alignInfos, ref List<string> processResult)
        {
            if (alignInfos != null && processResult != null)
            {
                int preIndex = -1;
                int charIndex = 0;
                foreach (SplitAlignInfo alignInfo in alignInfos)
                {
                    for (int i = preIndex + 1; i < processResult.Count; i++)
                    {
                        int charLength = processResult[i].Length;
                        bool isContinue = false;
                        if (charIndex == alignInfo.characterIndex)
                        {
                            // 替换
                            string resultStr = processResult[i];
                            resultStr = AlignToString(alignInfo.align) + resultStr;
                            processResult[i] = resultStr;
                            isContinue = true;
                        }
                        else if (charIndex > alignInfo.characterIndex)
                        {
                            isContinue = true;
                        }
                        charIndex += charLength;
                        if (isContinue)
                        {
                            preIndex = i;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// characterIndex is an offset into the text with its alignment tags removed.
        /// </summary>
        struct SplitAlignInfo
        {
            public RowInfo.AlignType align;
            public int characterIndex;
            public SplitAlignInfo(RowInfo.AlignType align, int characterIndex)
            {
                this.align = align;
                this.characterIndex = characterIndex;
            }
        }

        /// <summary>
        /// Default gives an empty string, so subtracting its length in Split_ProcessAlign changes
        /// nothing.
        /// </summary>
        static string AlignToString(RowInfo.AlignType align)
        {
            string alignSymbol = string.Empty;
            switch(align)
            {
                case RowInfo.AlignType.Left:
                    alignSymbol = "[left]";
                    break;
                case RowInfo.AlignType.Center:
                    alignSymbol = "[center]";
                    break;
                case RowInfo.AlignType.Right:
                    alignSymbol = "[right]";
                    break;
            }
            return alignSymbol;
        }
    }
}
