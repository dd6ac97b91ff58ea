// Stand-in for the AdMob plug-in (an ad service, not rebuilt): no network, no ads.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace admob;

public enum AdPosition { BOTTOM_CENTER }

public record AdSize(int width, int height);

public class Admob
{
    static readonly Admob instance = new();
    bool interstitialReady;
    public readonly HashSet<string> banners = new();

    public event EventHandler interstitialClosed;

    public static Admob Instance() => instance;

    public void initAdmob(string bannerID, string interstitialID) { }

    /// <summary>
    /// Here the ad is ready at once; the plug-in becomes ready only after an ad is fetched over the
    /// network.
    /// </summary>
    public void loadInterstitial() => interstitialReady = true;

    public bool isInterstitialReady() => interstitialReady;

    public void showInterstitial()
    {
        interstitialReady = false;
        Engine.Log("interstitial shown and closed");
        interstitialClosed?.Invoke(this, EventArgs.Empty);
    }

    public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
    {
        banners.Add(instanceName);
        Engine.Log("banner " + instanceName + " shown at " + position);
    }

    public void removeBanner(string instanceName)
    {
        banners.Remove(instanceName);
        Engine.Log("banner " + instanceName + " removed");
    }
}
