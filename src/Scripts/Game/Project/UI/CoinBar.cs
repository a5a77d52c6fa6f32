/*
 * Keeps a coin label in step with player data. It subscribes to the player's info-change event on
 * Awake, updates the label only for coin messages, unsubscribes on destroy, and offers Refresh for
 * an on-demand fill.
 */
using UnityEngine;

namespace Game.UI
{
    public class CoinBar : MonoBehaviour
    {
        private UILabel m_LB_Coin;

        private void Awake()
        {
            m_LB_Coin = transform.Find("label_coin").GetComponent<UILabel>();

            UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerInfoChange += this.OnPlayerInfoChange;
        }

        private void OnDestroy()
        {
            // Lets teardown proceed when the data singleton is already gone.
            if (UnitySingleton<DataMgr>.Instance != null)
            {
                UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerInfoChange -= this.OnPlayerInfoChange;
            }
        }

        private void OnPlayerInfoChange(int updateMsgId, int newValue)
        {
            if (updateMsgId == PlayerInfo.MsgIdCoin)
            {
                m_LB_Coin.text = newValue.ToString();
            }
        }

        public void Refresh()
        {
            var playerInfo = UnitySingleton<DataMgr>.Instance.GamePlayerInfo;
            m_LB_Coin.text = playerInfo.PlayerHealth.ToString();
        }
    }
}
