/*
 * Shows a mandatory interstitial ad each time GameEventManager raises showFSBanner, and listens
 * only while this component is enabled.
 */
using UnityEngine;

public class BannerImpressionShower : MonoBehaviour {

    void OnEnable()
    {
        GameEventManager.showFSBanner += Show;
    }

    void OnDisable()
    {
        GameEventManager.showFSBanner -= Show;
    }

    void Show()
    {
        AMEvents.Ad.Interstitial.ShowMandatoryInterstitial();

        Debug.Log("SHOWING FS BANNER");
    }
}
