/*
 * Shows Google Mobile Ads banner and interstitial ads for the life of the app, gated by the
 * showAds flag that GameDataManager keeps and saves. Start initializes the SDK, places a banner
 * and creates and loads the first interstitial. Other code calls ShowInterstitial, which shows an
 * ad on every third call while one is loaded. Closing an interstitial swaps it for a freshly
 * loaded one, and RemoveAds switches ads off for later launches by saving the flag.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {

    GameDataManager gameDataManager;
    BannerView bannerView;
    InterstitialAd interstitial;

    string appId;
    string bannerAdUnitId;
    string interstitialAdUnitId;

    /// <summary>
    /// Number of loaded calls to ShowInterstitial still to skip before one is shown; it starts at 2
    /// and goes back to 2 after each show.
    /// </summary>
    int interstitialCounter;

    // Use this for initialization
    void Start()
    {
        // Kept across scene loads so the ad objects and the skip counter are not lost between menu
        // and game scenes.
        DontDestroyOnLoad(gameObject);

        appId = "YOUR_ADMOB_APP_ID";
        bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
        interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interstitialCounter = 2;

        // Start needs a GameDataManager to exist already, because showAds is read from it straight
        // away.
        gameDataManager = FindObjectOfType<GameDataManager>();

        // showAds is restored from the saved user file by GameDataManager, so after RemoveAds has
        // saved false, no SDK setup or ad request happens on later launches.
        if (gameDataManager.showAds)
        {
            MobileAds.Initialize(appId);

            ShowBanner();

            LoadInterstitial();
            RequestInterstitial();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowBanner()
    {
        // A new banner is anchored to the bottom of the screen; LoadAd both fetches and displays
        // it.
        bannerView = new BannerView(bannerAdUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    public void RemoveAds()
    {
        bannerView.Destroy();

        // Saving straight away writes the off state to the user file, so it survives a restart.
        gameDataManager.showAds = false;
        gameDataManager.SaveUserData();
    }

    void LoadInterstitial()
    {
        // The previous ad object is destroyed before being replaced so that only one interstitial
        // and one closed handler are ever held.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        interstitial = new InterstitialAd(interstitialAdUnitId);

        // The handler recreates and reloads the ad after each close, so another one can be ready
        // for the next show.
        interstitial.OnAdClosed += HandleInterstitialClosed;
    }

    void RequestInterstitial()
    {
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void ShowInterstitial()
    {
        // With ads off, no ad is shown and the counter is not touched.
        if (!gameDataManager.showAds)
        {
            return;
        }
        if (interstitial.IsLoaded())
        {
            // Trace from a reset of 2 with an ad loaded: call 1 gives 2→1 and returns, call 2
            // gives 1→0 and returns, call 3 sees 0, resets to 2 and shows.
            if (interstitialCounter > 0)
            {
                interstitialCounter--;
                return;
            }
            interstitialCounter = 2;
            // The show runs 0.25 s later through Invoke, which finds ShowInterstitialShow by its
            // name string, so renaming that method breaks this call.
            Invoke("ShowInterstitialShow", 0.25f);
            
        }
        else
        {
            // No ad is ready yet: another load is requested and the counter is left unchanged, so
            // this call is not counted.
            RequestInterstitial();
        }
    }

    public void ShowInterstitialShow()
    {
        interstitial.Show();
    }

    void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        LoadInterstitial();
        RequestInterstitial();
    }
}
