// Stand-in for the AdMob plug-in (ads): an interstitial ad is only written to the log.
using UnityEngine;

public class Admob : MonoBehaviour
{
    public void showInterstitial()
    {
        Debug.Log("Admob: interstitial ad shown");
    }
}
