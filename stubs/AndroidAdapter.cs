// Stand-in for the ad service, which is not rebuilt: an interstitial is an empty ad that closes at
// once, and the more-games page is only printed. The builder keeps the names the scripts call.
using System;
using UnityEngine;

public class AdapterListener
{
    Action beforeShowAd, afterShowAd;

    public AdapterListener setBeforeShowAd(Action action) { beforeShowAd = action; return this; }
    public AdapterListener setAfterShowAd(Action action) { afterShowAd = action; return this; }
    public AdapterListener setRewardComplete(Action action) => this;
    public AdapterListener setewardDismissed(Action action) => this;

    internal void Show()
    {
        Debug.Log("interstitial ad shown");
        beforeShowAd?.Invoke();
        afterShowAd?.Invoke();
    }
}

public class AndroidAdapter
{
    public static AndroidAdapter instance = new AndroidAdapter();

    public virtual void showInterstitial(AdapterListener listener) => listener.Show();
    public void jumpLeisureSubject() => Debug.Log("the more-games page would open");
}
