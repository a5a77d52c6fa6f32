/*
 * Keeps UILabel texts in the current language. Each LocalizationAgent registers with the
 * LocalizationManager in Awake, fills its label from a text id plus optional prefix, suffix and
 * format arguments, and unregisters in OnDestroy. ChangeLanguage stores the new language on the
 * player data, makes every registered agent redo its text from the values it last stored, then
 * sends an "OnLanguageChanged" message carrying the id.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.MsgEvent;

namespace Game
{
public class LocalizationAgent : MonoBehaviour
{
    /// <summary>
    /// -1 means no text is set at Awake and DoLocalization does nothing.
    /// </summary>
    public int textId = -1;
    public string prefix = string.Empty;
    public string suffix = string.Empty;
    public string[] param;

    private UILabel m_Label;

    private void Awake()
    {
        m_Label = GetComponent<UILabel>();

        LocalizationManager.Instance.Add(this);
        DoLocalization();
    }

    private void OnDestroy()
    {
        LocalizationManager.Instance.Remove(this);
    }

    /// <summary>
    /// Replays the last SetText arguments so a language change gives the same prefix, suffix and
    /// arguments in the new language.
    /// </summary>
    public void DoLocalization()
    {
        if (textId != -1)
        {
            SetText(prefix, textId, suffix, param);
        }
    }

    public void SetText(int textId_, params string[] args_)
    {
        // Passes null prefix and suffix, so these are cleared from what later language changes
        // reapply.
        SetText(null, textId_, null, args_);
    }

    public void SetText(string prefix_, int textId_, string suffix_, params string[] args_)
    {
        // Without a UILabel the call returns before storing anything, so the agent's fields keep
        // their old values.
        if (m_Label == null)
        {
            return;
        }

        textId = textId_;
        prefix = prefix_;
        suffix = suffix_;
        param = args_;

        // Prefix and suffix are added before formatting, so braces in them are read as
        // placeholders too; e.g. prefix "[", word "Level {0}", args {"3"} gives "[Level 3".
        string word = LocalizationManager.GetWordMsgByID(textId_);
        if (!string.IsNullOrEmpty(word))
        {
            if (!string.IsNullOrEmpty(prefix_))
            {
                word = prefix_ + word;
            }

            if (!string.IsNullOrEmpty(suffix_))
            {
                word += suffix_;
            }

            if (args_ != null && args_.Length > 0)
            {
                // Throws FormatException if the text has a placeholder index at or past the number
                // of arguments.
                m_Label.text = string.Format(word, args_);
            }
            else
            {
                m_Label.text = word;
            }
        }
        else
        {
            // A null or empty word blanks the label, ignoring prefix and suffix.
            m_Label.text = string.Empty;
        }
    }
}

public class LocalizationManager : Singleton<LocalizationManager>
{
    private HashSet<LocalizationAgent> m_LocalizationList = new HashSet<LocalizationAgent>();
    
	public LocalizationManager()
	{

	}

    protected override void OnInit()
    {
	}

    public void Add(LocalizationAgent agent)
    {
        if (agent != null)
        {
            m_LocalizationList.Add(agent);
        }
    }

    public void Remove(LocalizationAgent agent)
    {
        if (agent != null)
        {
            m_LocalizationList.Remove(agent);
        }
    }

    public bool ChangeLanguage(int languageId)
    {
        // Returns false without refreshing anything when the id is already the current language or
        // is not a key of GetAllLanguageMsg.
        if (DataMgr.Instance.GamePlayerInfo.GameLanguage != languageId && DataMgr.Instance.GameWordInfo.GetAllLanguageMsg.ContainsKey(languageId))
        {
            DataMgr.Instance.GamePlayerInfo.GameLanguage = languageId;

            foreach (LocalizationAgent agent in m_LocalizationList)
            {
                if (agent != null)
                {
                    agent.DoLocalization();
                }
            }

            var msg = new MessageEvent("OnLanguageChanged");
            msg["id"] = languageId;
            msg.Send();

            return true;
        }
        else
        {
            return false;
        }
    }

    public int[] GetAllLanguageIds()
    {
        return null;
    }

    public string GetLanguageName(int languageId)
    {
        return string.Empty;
    }

    public static string GetWordMsgByID(int textId)
    {
        string text = DataMgr.Instance.GameWordInfo.GetWordMsgByID(textId);
        if (text != null)
        {
            // Turns the two-character sequence backslash-n stored in the text data into a real
            // line break.
            text = text.Replace("\\n", "\n");
        }

        return text;
    }
}
}
