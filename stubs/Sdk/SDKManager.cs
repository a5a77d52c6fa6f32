// Stand-in for SDKManager, the phone platform SDK bridge (in-app purchase, ads, Flurry analytics, rating, e-mail).
// No store or ad network here: purchases answer unpaid unless a test asked for paid, a rewarded video is
// ready and finishes at once, interstitials and banners show nothing, and events are printed with Debug.Log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Game;
using Game.MsgEvent;
using UnityEngine;

public class SDKManager : UnitySingleton<SDKManager>
{
    /// <summary>
    /// purchase result: (product id, paid)
    /// </summary>
    public event Action<string, bool> PayCallBack;
    /// <summary>
    /// the rewarded video has finished
    /// </summary>
    public event Action PlayVideoComplete;

    private bool m_NextPurchasePaid = false;

    protected override void OnInit()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Test-only: the next purchase answers paid (true) or unpaid (false).
    /// </summary>
    public static void NextPurchasePaid(bool paid)
    {
        Instance.m_NextPurchasePaid = paid;
    }

    public bool PurchaseProductWithIndentifier(string productId)
    {
        bool paid = m_NextPurchasePaid;
        m_NextPurchasePaid = false;
        Debug.Log(string.Format("[SDK] purchase {0}: {1}", productId, paid ? "paid" : "not paid"));
        StartCoroutine(_AnswerPurchase(productId, paid));
        return true;
    }

    private IEnumerator _AnswerPurchase(string productId, bool paid)
    {
        yield return null;
        if (PayCallBack != null)
            PayCallBack(productId, paid);
    }

    public bool ShowRewardVideo()
    {
        Debug.Log("[SDK] rewarded video: played to the end");
        StartCoroutine(_FinishVideo());
        return true;
    }

    private IEnumerator _FinishVideo()
    {
        yield return null;
        if (PlayVideoComplete != null)
            PlayVideoComplete();
    }

    public bool IsCanShowInterstitialAD()
    {
        return true;
    }

    public bool ShowInterstitialAD()
    {
        Debug.Log("[SDK] interstitial ad (nothing shown)");
        StartCoroutine(_CloseInterstitial());
        return true;
    }

    private IEnumerator _CloseInterstitial()
    {
        yield return null;
        GlobalData.isIn_InterstitialAD = false;
        MessageEvent.SendMsg("OnBackFromInterstitialAD");
    }

    public bool ShowOrHideBannerAD(bool active, SDKTargetLayout pos)
    {
        Debug.Log(string.Format("[SDK] banner ad {0} at {1} (nothing shown)", active ? "show" : "hide", pos));
        return false;
    }

    public void SendFlurryEvent(string eventName, Dictionary<string, string> parameters)
    {
        StringBuilder sb = new StringBuilder();
        if (parameters != null)
        {
            foreach (var pair in parameters)
            {
                if (sb.Length > 0)
                    sb.Append(", ");
                sb.Append(pair.Key).Append('=').Append(pair.Value);
            }
        }
        Debug.Log(string.Format("[SDK] Flurry event {0} {{{1}}}", eventName, sb));
    }

    public void TurnToRate()
    {
        Debug.Log("[SDK] open the store rating page");
    }

    public void SendEMail(string to, string subject, string body)
    {
        Debug.Log(string.Format("[SDK] e-mail to {0}: {1}\n{2}", to, subject, body));
    }
}
