/*
 * Drives the main menu. Start initializes both ad SDKs, loads an interstitial and begins a 4.5
 * second loading countdown. While the countdown runs and GUIManager.OnMain is true, Update keeps
 * the loading panel visible and shows the interstitial once it is ready. Showing the ad clears
 * OnMain so that it appears only once, and closing it ends the countdown early. A stored policy
 * value of 1 hides the privacy panel. The buttons load scenes, open store pages, quit and record
 * policy consent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;//in order to use IEnumerators, you need to add this namespace
using System; //in order to use the EventArguments
using admob;
using StartApp;

public class mainmenu : MonoBehaviour
{
    /// <summary>
    /// Seconds left on the loading screen. Update counts it down, and once it reaches zero or below
    /// the loading panel is hidden.
    /// </summary>
    float loadtime;
    public GameObject loadingpanel;
    public static bool steering;
    public static bool tilt;
    public GameObject steeringpanel;
    public GameObject carselection;
    bool adBool;
    public GameObject backsound;
    public GameObject policypanel;
    public GameObject declinepanel;
    bool splashadbool = true;

    void Start()
    {
        Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        Admob.Instance().loadInterstitial();
        Admob.Instance().interstitialClosed += AdClosed;
        StartAppWrapper.init();
        StartAppWrapper.loadAd();
        // Resets time scale and audio pause so the menu runs normally even if they were changed
        // earlier.
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        backsound = GameObject.Find("Sound");
        carselection.SetActive(false);
        loadtime = 4.5f;
        adBool = true;
    }
    void Update()
    {
        loadtime -= Time.deltaTime;

        if (PlayerPrefs.GetInt("policy") == 1)
        {
            policypanel.SetActive(false);
        }

        if (loadtime > 0.0f && GUIManager.OnMain)
        {
            loadingpanel.SetActive(true);
            if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                GUIManager.OnMain = false;
            }
        }

        if (loadtime <= 0.0f)
        {
            loadingpanel.SetActive(false);
        }
    }
    public void OnPlay()
    {
        Admob.Instance().showBannerRelative(new AdSize(468, 60), AdPosition.BOTTOM_CENTER, 0, "carselectionbottom");
        loadtime = 4.0f;
        loadingpanel.SetActive(true);
        Application.LoadLevel(1);
    }
    public void OnMore()
    {
        Application.OpenURL("http://play.google.com/store/apps/developer?id=MelteNia+Tech");
    }
    public void OnRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.selmelix.real.parking.adventure.simulator.apps");
    }
    public void OnExit()
    {
        Application.Quit();
    }
    private void AdClosed(object obj, System.EventArgs args)
    {
        // A negative value makes Update hide the loading panel on the next frame.
        loadtime = -1.0f;
    }
    public void onbacknew()
    {
        // Re-arms the one-time interstitial check before the menu scene reloads.
        GUIManager.OnMain = true;
        Application.LoadLevel(0);
    }
    public void addwait3()
    {
        Admob.Instance().removeBanner("loadingmain1");
    }
    public void accept()
    {
        PlayerPrefs.SetInt("policy", 1);
    }
    public void decline()
    {
        PlayerPrefs.SetInt("policy", 0);
        declinepanel.SetActive(true);
    }
    public void ok()
    {
        declinepanel.SetActive(false);
    }
    public void link()
    {
        Application.OpenURL("https://selmelix.blogspot.com/p/privacy-policy.html");
    }
}
