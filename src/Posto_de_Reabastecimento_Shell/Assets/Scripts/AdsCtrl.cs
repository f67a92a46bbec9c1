/*
 * Shows ads through one shared instance that Awake publishes and keeps across scene loads. A
 * finished rewarded video sets GlobalControl's second-chance flag and reloads Questions; once
 * DisableAllAds is called, neither show method displays anything.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AdsCtrl : MonoBehaviour
{
    public static AdsCtrl instance;
    bool adsDisabled;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowInterstitial()
    {
        if (!adsDisabled)
        {
            Advertisement.Show("video");
        }
    }

    public void ShowRewardVideo()
    {
        if (!adsDisabled)
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleRewardResult;
            Advertisement.Show("rewardedVideo", options);
        }
    }

    //Video assistido ate o fim: mais uma chance na mesma partida
    void HandleRewardResult(ShowResult result)
    {
        // Only Finished counts; Skipped or Failed results leave the flag and the scene unchanged.
        if (result == ShowResult.Finished)
        {
            GlobalControl.Instance.usouMaisUmaChance = true;
            SceneManager.LoadScene("Questions");
        }
    }

    public void DisableAllAds()
    {
        adsDisabled = true;
    }
}
