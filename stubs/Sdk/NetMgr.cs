// Stand-in for NetMgr, the game-server client: no server is run, so messages go nowhere and are printed.
using Game;
using UnityEngine;

public class NetMgr : UnitySingleton<NetMgr>
{
    /// <summary>
    /// received message ids
    /// </summary>
    public enum DRecv
    {
        EConnected = 1,
    }

    /// <summary>
    /// sent message ids
    /// </summary>
    public enum DSend
    {
        EGameTime = 1,
    }

    protected override void OnInit()
    {
    }

    public void SendNetMessage(string content)
    {
        Debug.Log("[NetMgr] not sent (no server): " + content);
    }
}
