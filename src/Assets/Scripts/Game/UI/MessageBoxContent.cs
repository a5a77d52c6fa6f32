/*
 * Holds the texts, button callbacks and closing options that the message box window reads. The
 * constructor presets both button texts from localized words 40 and 55. Object initializers run
 * after the constructor, so callers can replace either text.
 */
using System;

namespace Game.UI
{
    public class MessageBoxContent
    {
        public string title;
        public string content;
        public string okText;
        public string cancelText;
        public Action onOkClick;
        public Action onCancelClick;
        public Action onCloseClick;
        public Action onOkClick_later;
        public Action onCancelClick_later;
        public Action onCloseClick_later;
        public bool autoCloseWhenClickButton = true;
        public bool closeAnimate = true;
        public MessageBoxContent()
        {
            okText = LocalizationManager.GetWordMsgByID(40);
            cancelText = LocalizationManager.GetWordMsgByID(55);
        }
    }
}
