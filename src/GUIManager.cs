using UnityEngine;

public class GUIManager : MonoBehaviour
{
    // True at launch and after onbacknew: the menu may show its interstitial.
    public static bool OnMain = true;
}
