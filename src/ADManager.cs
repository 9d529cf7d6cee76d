using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// Ad callbacks only set flags here. Update turns them into game calls on a later frame.
/// </summary>
public class ADManager : MonoBehaviour
{
    public GameObject manager;
    private RewardBasedVideoAd rewardAD;
    private InterstitialAd pageAd;
    private BannerView bannerAd;
    private bool bannerLoaded;
    private bool bannerDestroy;
    private bool rewarded;
    private bool rewardPlayer;
    private bool resetPlayer;

    private bool videoAdShow;
    private bool rewardAdShow;

    //EN: Change this values to enable/disable ads
    //TR: Bu değerleri reklamları açmak ve kapatmak için değiştirin.
    public bool enableBanner;
    public bool enableInterstitial;
    public bool enableRewarded;
	//EN: Please enter your AdMob's app ID
    //TR: Lütfen AdMob uygulama kimliğini girin
    public string app_key;
    //EN: Please enter your AdMob's Unit ID for banner
    //TR: Lütfen banner için AdMob üretim kimliğinizi girin.
    public string banner_key;
    //EN: Please enter your AdMob's Unit ID for interstitial
    //TR: Lütfen geçiş için AdMob üretim kimliğinizi girin.
    public string interstitial_key;
    //EN: Please enter your AdMob's Unit ID for rewarded
    //TR: Lütfen ödüllerin için AdMob üretim kimliğinizi girin.
    public string rewarded_key;

    void Update()
    {
        //TR: Reklam işlemleri yapıldıktan sonra çağırılacak bölüm
        //EN: Calling section after ad process
        if (rewardPlayer)
        {
            rewardPlayer = false;
            manager.GetComponent<Controller>().revivePlayerAdCompleted();
        }
        else if (resetPlayer)
        {
            resetPlayer = false;
            manager.GetComponent<Controller>().endGame();
        }

        //EN: Destroy the banner ad
        //TR: Banner reklamını yok edin.
        if (bannerLoaded && bannerDestroy)
        {
            bannerAd.Destroy();
            bannerLoaded = false;
            bannerDestroy = false;
        }
        //EN: Request reward ad
        //TR: Ödül reklamını iste
        if (rewardAdShow)
        {
            if (rewardAD.IsLoaded())
            {
                rewardAD.Show();
                rewardAdShow = false;
            }
            else
            {
                if (Advertisement.IsReady("rewardedVideo"))
                {
                    // Only this Unity Ads path reports through HandleShowResult. AdMob results
                    // arrive through the rewardAD event handlers.
                    Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
                    rewardAdShow = false;
                }
            }
        }

        //EN: Request page ad
        //TR: Sayfa reklamını iste
        if (videoAdShow)
        {
            if (pageAd != null && pageAd.IsLoaded())
            {
                pageAd.Show();
                videoAdShow = false;
            }
            else
            {
                if (Advertisement.IsReady("video"))
                {
                    Advertisement.Show("video");
                    videoAdShow = false;
                }
            }
        }
    }

    //EN: Initialize ADS (Always call this on start)
    //TR: REKLAMLARI BAŞLAT (Her zaman bunu başlangıçta çağırın)
    private void Start()
    {
        // Initialise with the app key before the rewarded instance is taken and any ad is
        // requested.
        MobileAds.Initialize(app_key);
        rewardAD = RewardBasedVideoAd.Instance;
        loadGoogleAds();
    }

    //EN: Create google banner ad
    //TR: Google banner üzerinden oluştur
    private void googleBanner()
    {
        if (!enableBanner)
        {
            return;
        }
        bannerAd = new BannerView(banner_key, AdSize.Banner, AdPosition.Bottom);
        // Called when an ad request has successfully loaded.
        bannerAd.OnAdLoaded += HandleOnAdLoaded;
        AdRequest request = new AdRequest.Builder().Build();
        bannerAd.LoadAd(request);
    }

    //EN: Load google ads
    //TR: Google reklamlarını yükle
    public void loadGoogleAds()
    {

        googleRewardVideo();
        // The rewarded video is always requested. The interstitial is skipped when the int stored
        // under this key is 1.
        if (PlayerPrefs.GetInt("dnmal2asf*74hfd") == 1)
        {
            return;

        }
        googlePage();
    }

    //EN: Remove banner ad (destroy)
    //TR: Banner reklamını kaldır (destroy)
    public void removeBanner()
    {
        // Returns early only when both hold: the key is 1 and banners are disabled. Otherwise the
        // destroy is flagged.
        if (PlayerPrefs.GetInt("dnmal2asf*74hfd") == 1 && (!enableBanner))
        {
            return;
        }
        bannerDestroy = true;
    }

    //EN: Request banner ad
    //TR: Banner reklamı iste
    public void requestBanner()
    {
        // Uses the same double condition as removeBanner. googleBanner still returns on its own
        // when banners are disabled.
        if (PlayerPrefs.GetInt("dnmal2asf*74hfd") == 1 && (!enableBanner))
        {
            return;
        }
        googleBanner();
    }

    //EN: Request ad for reward
    //TR: Ödül için reklam iste
    public void requestRewardAD()
    {

        // Not gated by the PlayerPrefs key, so revive ads can show even when interstitials are
        // skipped.
        rewardAdShow = true;
    }

    //EN: Request video ad
    //TR: Video reklamını iste
    public void requestVideoAD()
    {
        if (PlayerPrefs.GetInt("dnmal2asf*74hfd") == 1)
        {
            return;

        }
        videoAdShow = true;
        // Stores 0 under "lastAd" each time a video is queued.
        PlayerPrefs.SetInt("lastAd", 0);
    }

    //EN: Create google page ad
    //TR: Google sayfası üzerinden oluştur
    private void googlePage()
    {
        if (!enableInterstitial)
        {
            return;
        }
        pageAd = new InterstitialAd(interstitial_key);
        AdRequest request = new AdRequest.Builder().Build();
        pageAd.LoadAd(request);
    }

    //EN: Callback for Unity ad
    //TR: Unity reklamı için geri arama
    void HandleShowResult(ShowResult result)
    {
        // Finished grants the revive, while Skipped and Failed both end the game.
        switch (result)
        {
            case ShowResult.Finished:
                rewardPlayer = true;
                break;
            case ShowResult.Skipped:
                resetPlayer = true;
                break;
            case ShowResult.Failed:
                resetPlayer = true;
                break;
        }
    }

    //EN: Create google free video ad
    //TR: Google ücretsiz video oluştur
    void googleRewardVideo()
    {
        if (!enableRewarded)
        {
            return;
        }
        AdRequest request = new AdRequest.Builder().Build();
        rewardAD.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardAD.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardAD.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        rewardAD.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        // Load the rewarded video ad with the request.
        rewardAD.LoadAd(request, rewarded_key);
    }


    /*EN: Callbacks for professional users, taken from AdMob. Please don't forset to check it out (https://developers.google.com/admob/unity/start) (You can find most of these functions under 'Handling Ad Events' section)

TR: AdMob'tan alınan profesyonel kullanıcılar için geri aramalar. Lütfen onları kontrol et.(https://developers.google.com/admob/unity/start) (Bu fonksiyonların çoğunu 'Ele Alma Ads' bölümünde bulabilirsiniz.)*/

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // A close counts as a revive only if OnAdRewarded set rewarded first. The flags are cleared
        // so the next ad starts unrewarded and an earlier leave does not end the game.
        if (rewarded)
        {
            rewardPlayer = true;
            rewarded = false;
            resetPlayer = false;
        }
        else
        {
            resetPlayer = true;
        }
    }

    /// <summary>
    /// Subscribed only on the banner, so this flag is what lets a queued banner destroy run.
    /// </summary>
    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        bannerLoaded = true;
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        rewarded = true;
    }

    /// <summary>
    /// Leaving the app from the ad ends the game, unless the ad is then watched to its end.
    /// </summary>
    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        resetPlayer = true;
    }

    /// <summary>
    /// A failed rewarded load revives the player only while a revive is requested, and ends that
    /// request.
    /// </summary>
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        rewardPlayer = rewardAdShow;
        rewardAdShow = false;
    }
}
