/*
 * A singleton kept alive across scene loads that writes one log line when it initialises.
 */
using Game;
using UnityEngine;

/// <summary>
/// 日志
/// </summary>
public class CueLog : UnitySingleton<CueLog>
{
    protected override void OnInit()
    {
        DontDestroyOnLoad(this.gameObject);
        Debug.Log("CueLog: Init");
    }
}
