using UnityEngine;

/// <summary>
/// Ad helper over ConsoliAds. Once ads are removed, interstitials and banners are not shown.
/// </summary>
public static class ConsoliGSSUtills
{
    static bool AdsRemoved()
    {
        return PlayerPrefs.GetInt(MyPlayerPrefs.removeAds, 0) == 1;
    }

    public static void showAd(int sceneIndex)
    {
        if (!AdsRemoved())
        {
            ConsoliAds.Instance.ShowInterstitial(sceneIndex);
        }
    }

    public static void showBanner()
    {
        if (!AdsRemoved())
        {
            ConsoliAds.Instance.ShowBanner();
        }
    }

    public static void showRewardedVideo()
    {
        ConsoliAds.Instance.ShowRewardedVideo();
    }

    public static void removeAds()
    {
        PlayerPrefs.SetInt(MyPlayerPrefs.removeAds, 1);
        ConsoliAds.Instance.HideBanner();
    }
}
