/*
 * Holds test hooks for ads. Chartboost interstitials are cached in Awake and shown only when one
 * is ready. Full-screen and rewarded ads go through Ads_Script.current, and the reward is handled
 * by a VideoDone callback that detaches itself.
 */
using UnityEngine;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;


public class TestScript : MonoBehaviour
{
    void Awake()
    {

        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    void Start(){

     
     }


    public void showInterstitial()
    {
        Debug.Log("i am here....");
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
    }

    public void showInterstitialAdmob()
    {

        Ads_Script.current.ShowFullScreenAd();
    }

  
    
    public void RewardVideoAd()
    {
       
    }



    public void ShowVideoAd()
    {
        if (Ads_Script.current.canShowRewardedVideoAd())
        {
            // The handler is attached before the video is shown so that its completion is heard.
            // rewardedEvent then removes itself, so it does not stay attached for later videos.
            GoogleMobileAdsDemoScript.VideoDone += rewardedEvent;
            Ads_Script.current.ShowRewardedVideoAd();
        }

       
    }


    public void rewardedEvent(bool isdone)
    {
        Debug.Log("Nothing to show!!!");
       

        if ( isdone)
        {
            RewardVideoAd();
        }
        GoogleMobileAdsDemoScript.VideoDone -= rewardedEvent;
    }
}
