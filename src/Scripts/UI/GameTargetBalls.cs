/*
 * Shows a row of target ball icons under this object. A hidden template child is cloned once per
 * ball id, each clone's sprite is named after its id, and the grid component lays the clones out.
 * ShowTargets rebuilds the whole row unless the ids match the current list in order, while
 * RemoveTarget deletes one entry and re-lays the rest. Awake must run before either call, because
 * it finds the template and the grid.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
    public class GameTargetBalls : MonoBehaviour
    {
        Transform m_TargetBallHolder;
        GameObject m_PFTargetBall;
        UIGrid m_Grid;
        List<TargetInfo> m_TargetBallList = new List<TargetInfo>();

        void Awake()
        {
            m_TargetBallHolder = transform;
            // The template "PF_ball" must be a direct child of this object; it is hidden so that
            // only the clones show.
            m_PFTargetBall = m_TargetBallHolder.Find("PF_ball").gameObject;
            m_PFTargetBall.gameObject.SetActive(false);

            m_Grid = GetComponent<UIGrid>();
        }

        public void ShowTargets(int[] ballIds)
        {
            // Rebuilding is skipped when the same ids arrive in the same order, so [3,5] twice
            // does nothing, but [5,3] after [3,5] rebuilds.
            if (CheckEqual(ballIds))
            {
                return;
            }

            ClearItems();
            CreateItems(ballIds);
            RepositionItems();
        }

        public void RemoveTarget(int ballId)
        {
            for (int i = 0; i < m_TargetBallList.Count; i++)
            {
                if (m_TargetBallList[i].ballId == ballId)
                {
                    // Destroy is deferred to the end of the frame, so the object is detached first
                    // to drop it from this holder's children before the reposition.
                    m_TargetBallList[i].go.transform.parent = null;
                    GameObject.Destroy(m_TargetBallList[i].go);
                    // Only the first matching entry is removed, so a duplicated id keeps its other
                    // icons.
                    m_TargetBallList.RemoveAt(i);
                    RepositionItems();
                    break;
                }
            }
        }

        bool CheckEqual(int[] ballIds)
        {
            // A null array returns false here, so ShowTargets(null) clears every item and creates
            // none.
            if (ballIds != null && ballIds.Length == m_TargetBallList.Count)
            {
                bool isEqual = true;
                for (int i = 0; i < m_TargetBallList.Count; i++)
                {
                    if (m_TargetBallList[i].ballId != ballIds[i])
                    {
                        isEqual = false;
                        break;
                    }
                }
                return isEqual;
            }
            return false;
        }

        void ClearItems()
        {
            if (m_TargetBallList.Count > 0)
            {
                for (int i = 0; i < m_TargetBallList.Count; i++)
                {
                    m_TargetBallList[i].go.transform.parent = null;
                    GameObject.Destroy(m_TargetBallList[i].go);
                }
                m_TargetBallList.Clear();
            }
        }

        void CreateItems(int[] ballIds)
        {
            if (ballIds != null)
            {
                for (int i = 0; i < ballIds.Length; i++)
                {
                    var go = GameObject.Instantiate(m_PFTargetBall);
                    // The id is appended to the clone's name, so id 7 gives "PF_ball(Clone)_7".
                    go.name = string.Format("{0}_{1}", go.name, ballIds[i]);
                    go.SetActive(true);
                    go.transform.SetParent(m_TargetBallHolder, false);
                    var sp = go.transform.Find("sp_ball").GetComponent<UISprite>();
                    // The id as text is the sprite name, so the atlas needs a sprite named, for
                    // example, "7".
                    sp.spriteName = ballIds[i].ToString();

                    m_TargetBallList.Add(new TargetInfo { go = go, ballId = ballIds[i] });
                }
            }
        }

        void RepositionItems()
        {
            m_Grid.Reposition();
        }

        class TargetInfo
        {
            public GameObject go;
            public int ballId;
        }
    }
}
