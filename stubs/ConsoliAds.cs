// Stand-in for the ConsoliAds ad service: it shows no ads. It logs what it is asked to show or
// record, and a rewarded video reports that it was watched to the end at once.
using System;
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();
    public static event Action RewardedVideoCompleted;
    public string productName = "Game";

    public void LogScreen(string screen) => Debug.Log("ConsoliAds: screen " + screen);

    public void ShowInterstitial(int sceneIndex) => Debug.Log("ConsoliAds: interstitial " + sceneIndex);

    public void ShowBanner() => Debug.Log("ConsoliAds: banner shown");

    public void HideBanner() => Debug.Log("ConsoliAds: banner hidden");

    public void ShowRewardedVideo()
    {
        Debug.Log("ConsoliAds: rewarded video");
        RewardedVideoCompleted?.Invoke();
    }
}
