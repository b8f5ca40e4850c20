/*
 * Persistent singleton that wraps Unity Monetization ads. It rations interstitials so that one
 * plays at most every fifth request. It grants 3 spins when a rewarded ad is watched to the end.
 */
using UnityEngine;
using UnityEngine.Monetization;

public class AdManager : MonoBehaviour
{
    /// <summary>
    /// The first AdManager to wake becomes instance and survives scene loads. Any later copy
    /// destroys its own GameObject.
    /// </summary>
    public static AdManager instance { get; private set; }

    int tempTimeToInterstitial;
    /// <summary>
    /// The number of skipped requests needed before an interstitial is tried.
    /// </summary>
    [HideInInspector] int timesToLoadInterstitial = 4;
    public bool rewardedIsReady;

    string gameId = "YOUR_GAME_ID";
    public string interstitialPlacemenetId = "video";
    public string rewardedAdPlacementId = "rewardedVideo";
    /// <summary>
    /// Left at false, so Initialize runs outside test mode.
    /// </summary>
    bool testMode;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        Monetization.Initialize(gameId, testMode);
    }

    // Update is called once per frame
    void Update()
    {
        // The Space key also requests an interstitial, through the same counter.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            ShowVideoAd();
        }
    }

    public void ShowVideoAd()
    {
        // Calls 1 to 4 raise the counter from 0 to 4 and show nothing. The fifth call shows the ad
        // and resets the counter to 0. If the placement is not ready, the counter stays at 4 and
        // the next call tries again.
        if (tempTimeToInterstitial >= timesToLoadInterstitial)
        {
            if (Monetization.IsReady(interstitialPlacemenetId))
            {
                ShowAdPlacementContent ad = Monetization.GetPlacementContent(interstitialPlacemenetId) as ShowAdPlacementContent;

                if (ad != null)
                {
                    ad.Show();
                    tempTimeToInterstitial = 0;
                }
            }

        }
        else
        {
            tempTimeToInterstitial += 1;
        }
    }

    public void ShowRewardedAd()
    {

        if (Monetization.IsReady(rewardedAdPlacementId))
        {
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(rewardedAdPlacementId) as ShowAdPlacementContent;

            if (ad != null)
            {
                ad.Show(HandleShowResult);
            }
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            //Reward the user for the ad
            case ShowResult.Finished:
                // A fully watched ad adds 3 spins. When SpinNo is absent it counts as 2, so the
                // first reward leaves 5.
                PlayerPrefs.SetInt("SpinNo", PlayerPrefs.GetInt("SpinNo", 2) + 3);             
                break;

            //Ad was skiped
            case ShowResult.Skipped:
                
                break;

            //Error
            case ShowResult.Failed:               
                break;
        }
    }
}
