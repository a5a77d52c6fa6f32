/*
 * Static entry point for the shared message box window. The two field-list Show overloads pack
 * their arguments into a MessageBoxContent. The content overload stores it under the "contentData"
 * key of the window's context data and asks the UI manager to show GenericMessageBoxWindow. The
 * shortest overload fills the button texts from localized words 40 and 55.
 */
using System;
using Game.UI.Generic;

namespace Game.UI
{
    public static class MessageBox
    {
        public static void PreLoad()
        {
            MonoSingleton<UIManager>.Instance.PreLoadWindow<GenericMessageBoxWindow>();
        }

        public static void Show(string title, string content, Action onOkClick, Action onCancelClick, Action onCloseClick, bool autoCloseWhenClickButton = true, bool animate = true)
        {
            Show(title, content, LocalizationManager.GetWordMsgByID(40), LocalizationManager.GetWordMsgByID(55), onOkClick, onCancelClick, onCloseClick, autoCloseWhenClickButton, animate);
        }

        public static void Show(string title, string content, string okText, string cancelText, Action onOkClick, Action onCancelClick, Action onCloseClick, bool autoCloseWhenClickButton = true, bool animate = true)
        {
            Show(new MessageBoxContent()
            {
                title = title,
                content = content,
                okText = okText,
                cancelText = cancelText,
                onOkClick = onOkClick,
                onCancelClick = onCancelClick,
                onCloseClick = onCloseClick,
                autoCloseWhenClickButton = autoCloseWhenClickButton
            }, animate);
        }

        public static void Show(MessageBoxContent contentData, bool animate = true)
        {
            UIWindowContextData data = new UIWindowContextData("GenericMessageBoxData");
            data["contentData"] = contentData;
            MonoSingleton<UIManager>.Instance.ShowWindow<GenericMessageBoxWindow>(animate, data);
        }

        public static void Hide(bool animate = true)
        {
            // Hide does nothing when InstanceNotAutoCreate returns null, whereas Show always goes
            // through Instance.
            if (MonoSingleton<UIManager>.InstanceNotAutoCreate != null)
            {
                MonoSingleton<UIManager>.InstanceNotAutoCreate.HideWindow<GenericMessageBoxWindow>(animate);
            }
        }
    }
}
