// Stand-in for the StartApp plug-in (an ad service, not rebuilt): no network, no ads.
using UnityEngine;

namespace StartApp;

public static class StartAppWrapper
{
    public static void init() => Engine.Log("StartApp set up");

    public static void loadAd() => Engine.Log("StartApp ad loaded");
}
