/*
 * Shows the player's energy as "current/max" and a countdown to the next recovered point, driven
 * by two PlayerInfo events it subscribes to in Awake and unsubscribes from in OnDestroy. Refresh
 * reads the values directly, so a caller can make the label current without waiting for an event.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

namespace Game.UI
{
    public class EnergyBar : MonoBehaviour
    {
        private UILabel m_LB_Energy; // 能量

        private UILabel m_LB_EnergyRecover; // 下一点能量回复倒计时
        private Transform m_EnergyRecoverRoot;

        void Awake()
        {
            m_LB_Energy = this.transform.Find("label_energy").GetComponent<UILabel>();

            m_EnergyRecoverRoot = this.transform.Find("energy_recover");
            m_LB_EnergyRecover = m_EnergyRecoverRoot.Find("Label").GetComponent<UILabel>();
            // The countdown stays hidden until a recover event reports that energy is not full.
            m_EnergyRecoverRoot.gameObject.SetActive(false);
            // 监听事件
            PlayerInfo gamePlayerInfo = UnitySingleton<DataMgr>.Instance.GamePlayerInfo;
            // These handlers must be removed in OnDestroy, or PlayerInfo would keep calling into a
            // destroyed bar.
            gamePlayerInfo.PlayerInfoChange += OnPlayerInfoChange;
            gamePlayerInfo.PlayerEnergyRecover += OnPlayerEnergyRecover;
        }

        void OnDestroy()
        {
            // The DataMgr instance may already be gone during shutdown, so unsubscribing is
            // skipped then.
            if(UnitySingleton<DataMgr>.Instance != null)
            {
                PlayerInfo gamePlayerInfo = UnitySingleton<DataMgr>.Instance.GamePlayerInfo;
                gamePlayerInfo.PlayerInfoChange -= OnPlayerInfoChange;
                gamePlayerInfo.PlayerEnergyRecover -= OnPlayerEnergyRecover;
            }
        }

        private void OnPlayerInfoChange(int updateMsgId, int newValue)
        {
            // Other message ids are ignored; for example, newValue 3 with a max of 5 shows "3/5".
            if(updateMsgId == PlayerInfo.MsgIdEnergy) // 能量
            {
                m_LB_Energy.text = string.Format("{0}/{1}", newValue, UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerEnergyMax);
            }
        }

        private void OnPlayerEnergyRecover(float time, bool isFull)
        {
            if(isFull)
            {
                m_EnergyRecoverRoot.gameObject.SetActive(false);
            }
            else
            {
                m_EnergyRecoverRoot.gameObject.SetActive(true);
                // The float time is truncated to whole seconds before formatting, so 59.7 shows as
                // 59.
                m_LB_EnergyRecover.text = GameUtil.TimeSecondsToString((int)time, false);
            }
        }

        public void Refresh()
        {
            PlayerInfo info = UnitySingleton<DataMgr>.Instance.GamePlayerInfo;
            m_LB_Energy.text = string.Format("{0}/{1}", info.PlayerEnergy, info.PlayerEnergyMax);
        }
    }
}
