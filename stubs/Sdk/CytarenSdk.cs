// Stand-in for CytarenSdk, the second ad SDK: a rewarded video is always ready and finishes at once,
// an interstitial shows nothing and is closed on the next frame ("OnBackFromInterstitialAD").
using System;
using System.Collections;
using Game;
using Game.MsgEvent;
using UnityEngine;

public class CytarenSdk : UnitySingleton<CytarenSdk>
{
    protected override void OnInit()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public static bool IsReady()
    {
        return true;
    }

    public static void PlayVideo(Action onComplete)
    {
        Debug.Log("[CytarenSdk] rewarded video: played to the end");
        if (onComplete != null)
            onComplete();
    }

    public bool ShowInterstitial()
    {
        Debug.Log("[CytarenSdk] interstitial ad (nothing shown)");
        StartCoroutine(_CloseInterstitial());
        return true;
    }

    private IEnumerator _CloseInterstitial()
    {
        yield return null;
        MessageEvent.SendMsg("OnBackFromInterstitialAD");
    }
}
