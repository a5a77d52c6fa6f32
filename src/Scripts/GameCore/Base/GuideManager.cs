/*
 * Runs tutorial guides. At init the manager maps each guide id to a type that carries
 * GuideAttribute and implements IGuideUI, and ExecuteGuide opens that type as a UI window, records
 * its id and starts it. When a guide invokes its onFinish callback, its window is destroyed and
 * its NextGuide id, unless -1, is executed next. Calls to GuideHelper.NotifyGuide travel as a
 * "GuideNotify" message and reach every running guide, and loading a scene force-stops them all.
 */
using System;
using System.Collections.Generic;
using Game;
using Game.Scene;
using Game.MsgEvent;
using Game.UI;
using Game.UI.Guide;

namespace Game
{
public static class GuideHelper
{
    /// <summary>
    /// Gates PlayGuide only; stopping, clearing records and notifications still work while this is
    /// false.
    /// </summary>
    public static bool activeGuide = true;

    public static void PlayGuide(int guideId)
    {
        if (activeGuide)
        {
            GuideManager.Instance.ExecuteGuide(guideId);
        }
    }

    /// <summary>
    /// StopGuide and ClearRecord go through InstanceNotAutoCreate and do nothing when it is null,
    /// while PlayGuide goes through Instance.
    /// </summary>
    public static void StopGuide()
    {
        if (GuideManager.InstanceNotAutoCreate != null)
        {
            GuideManager.InstanceNotAutoCreate.ForceStopGuide();
        }
    }

    public static void ClearRecord()
    {
        if (GuideManager.InstanceNotAutoCreate != null)
        {
            GuideManager.InstanceNotAutoCreate.ClearRecord();
        }
    }

    public static void NotifyGuide(GuideNotifyType type, object param1 = null, object param2 = null)
    {
        // The message name must match the one registered in GuideManager.OnInit, where these three
        // fields are read back and passed to each running guide.
        EGuideMsg msg = new EGuideMsg("GuideNotify");
        msg.notifyType = type;
        msg.notifyParam1 = param1;
        msg.notifyParam2 = param2;

        msg.Send();
    }
}

public class GuideManager : Singleton<GuideManager>
{
    class GuideClassInfo
    {
        public Type type;
        public GuideAttribute att;

        public GuideClassInfo(Type type, GuideAttribute att)
        {
            this.type = type;
            this.att = att;
        }
    }

    /// <summary>
    /// Filled once in OnInit; Dictionary.Add throws ArgumentException if two attributed IGuideUI
    /// types share a guideId.
    /// </summary>
    private Dictionary<int,GuideClassInfo> m_GuideTypeMap = new Dictionary<int, GuideClassInfo>();

    private List<IGuideUI> m_CurrentExecutedGuideList = new List<IGuideUI>();
    /// <summary>
    /// Ids of guides already started; ExecuteGuide ignores these until ClearRecord empties the
    /// list, and force-stopping does not remove them.
    /// </summary>
    private List<int> m_RecordGuideList = new List<int>();

	public GuideManager()
    {

    }

    protected override void OnInit()
    {
        Dictionary<Type, GuideAttribute> atts = GameUtil.GetAllTypeWithAttribute<GuideAttribute>();
        foreach (KeyValuePair<Type, GuideAttribute> pair in atts)
        {
            Type type = pair.Key;
            GuideAttribute att = pair.Value;

            // Attributed types that do not implement IGuideUI are skipped, so their ids stay
            // unknown and ExecuteGuide logs an error for them.
            if (typeof(IGuideUI).IsAssignableFrom(type))
            {
                m_GuideTypeMap.Add(att.guideId, new GuideClassInfo(type, att));
            }
        }

        MessageCenter.Instance.AddGlobalListener("GuideNotify", OnGuideNotifyMsg);
        SceneLoader.onBeforeLoadScene += OnBeforeLoadScene;
    }

    private IGuideUI CreateGuide(int guideId)
    {
        GuideClassInfo info = null;
        if (m_GuideTypeMap.TryGetValue(guideId, out info) && info != null)
        {
            return UIManager.Instance.ShowWindow(info.type) as IGuideUI;
        }

        return null;
    }

    /// <summary>
    /// 引导执行完毕回调
    /// </summary>
    private void OnGuideFinish(IGuideUI guide)
    {
        // Read before the window is destroyed; -1 means no follow-up guide.
        int nextGuideId = guide.NextGuide();

        if (guide is BaseWindow)
        {
            // Guides that are not BaseWindow are only removed from the running list, not
            // destroyed.
            UIManager.Instance.DestroyWindow(guide as BaseWindow);
        }

        m_CurrentExecutedGuideList.Remove(guide);
        if (nextGuideId != -1)
        {
            ExecuteGuide(nextGuideId);
        }
    }

    private void OnGuideNotifyMsg(MessageEvent msg)
    {
        EGuideMsg guideMsg = msg as EGuideMsg;

        if (guideMsg != null)
        {
            NotifyEvent(guideMsg.notifyType, guideMsg.notifyParam1, guideMsg.notifyParam2);
        }
    }

    public void ExecuteGuide(int guideId)
    {
        // A guide runs at most once per record: after a finish or a force stop the same id is
        // skipped until ClearRecord.
        if (m_RecordGuideList.Contains(guideId))
        {
            return;
        }

        IGuideUI guide = CreateGuide(guideId);
        if (guide == null)
        {
            UnityEngine.Debug.LogError(string.Format("GuideManager : ExecuteGuide() failed! guide == null! guideId = {0}", guideId));
            return;
        }

        // Keeps one entry per instance in case ShowWindow hands back an instance already in the
        // list; the id is recorded before StartGuide, so a start that leads back to this id
        // returns early.
        if (!m_CurrentExecutedGuideList.Contains(guide))
        {
            m_CurrentExecutedGuideList.Add(guide);
            m_RecordGuideList.Add(guideId);

            guide.onFinish = OnGuideFinish;
            guide.StartGuide();
        }
    }

    public void ForceStopGuide()
    {
        if (m_CurrentExecutedGuideList.Count > 0)
        {
            // Guides are stopped without onFinish being involved here, so no chained next guide is
            // started by this method.
            for (int i = 0; i < m_CurrentExecutedGuideList.Count; i++)
            {
                if (m_CurrentExecutedGuideList[i] != null)
                {
                    m_CurrentExecutedGuideList[i].ForceStop();
                }
            }
            m_CurrentExecutedGuideList.Clear();
        }
    }

    public void ClearRecord()
    {
        m_RecordGuideList.Clear();
    }

    private void NotifyEvent(GuideNotifyType type, object param1, object param2)
    {
        if (m_CurrentExecutedGuideList.Count > 0)
        {
            // Iterates a copy because OnNotify can lead to onFinish, whose OnGuideFinish removes
            // entries and may add a chained guide, which would change the live list mid-loop.
            List<IGuideUI> snapGuideList = new List<IGuideUI>(m_CurrentExecutedGuideList);
            for (int i = 0; i < snapGuideList.Count; i++)
            {
                if (snapGuideList[i] != null)
                {
                    snapGuideList[i].OnNotify(type, param1, param2);
                }
            }
        }
    }

    private void OnBeforeLoadScene(SceneType willLoadScene)
    {
        ForceStopGuide();
    }
}
}
