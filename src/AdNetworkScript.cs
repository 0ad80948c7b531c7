using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using AudienceNetwork;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// This class falls back between ad networks. Unity rewarded video falls back to Facebook, the
/// Facebook interstitial falls back to AdMob, and a failed Facebook banner falls back to AdMob.
/// </summary>
public class AdNetworkScript : MonoBehaviour
{
	private AdView adView;
	private AudienceNetwork.AdPosition currentFBAdViewPosition;

	private AudienceNetwork.InterstitialAd interstitialAd;

	private RewardedVideoAd rewardedVideoFacebook;
	private bool isLoaded;

	private bool isLoadedVideo;

	// Unity Ads placement
	private string unityPlacementID = "YOUR_UNITY_PLACEMENT_ID";

	// ADMOB AppID
	private string appID = "YOUR_ADMOB_APP_ID";

	// FB Banner
	private string bannerFBID = "YOUR_FB_BANNER_PLACEMENT_ID";

	// AdMob Banner
	private string bannerADMobID = "YOUR_ADMOB_BANNER_UNIT_ID";

	private BannerView bannerView;
	private GoogleMobileAds.Api.AdPosition currentADMobAdViewPosition;

	// FB Interstitial
	private string interstitialFBID = "YOUR_FB_INTERSTITIAL_PLACEMENT_ID";

	//	AdMob Interstital
	private string interstitialADMobID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	private GoogleMobileAds.Api.InterstitialAd interstitial;


	// FB RewardedVideo
	private string rewardedVideoFBID = "YOUR_FB_REWARDED_VIDEO_PLACEMENT_ID";




	/// <summary>
	/// AdMob is initialized before any AdMob load. Both interstitials and the Facebook rewarded
	/// video are requested here so the first Show call can find one ready.
	/// </summary>
	void Awake ()
	{
		// Call to Initialization of AdMobAds
		MobileAds.Initialize (appID);
		//  Load AdMob Interstitial
		LoadInterstitialAdmob ();


		//	Load FB Interstitial
		LoadInterstitialFacebook ();
		//	Load FB Interstitial RewardedVideo
		LoadRewardedVideoFacebook ();
	}

	public void showBanner ()
	{
		loadAndShowFacebookBanner ();
		// AdViewDidLoad reads currentFBAdViewPosition only when the load completes, so the value
		// set here is the one used to show the banner.
		currentFBAdViewPosition = AudienceNetwork.AdPosition.TOP;
	}

	public void hideBanner ()
	{
		if (adView) {
			adView.Dispose ();
		}
		if (bannerView != null) {
			bannerView.Destroy ();
			bannerView.Hide ();
		}

	}


	#region FB_Banner

	void loadAndShowFacebookBanner ()
	{
		adView = new AdView (bannerFBID, AudienceNetwork.AdSize.BANNER_HEIGHT_50);

		// Register the ad view for ad events.
		adView.Register (gameObject);

		// Set delegates to get notified on changes or when the user interacts with the ad.
		adView.AdViewDidLoad = delegate {
			Debug.Log ("Ad view loaded.");
			adView.Show (currentFBAdViewPosition);
		};

		adView.AdViewDidFailWithError = delegate(string error) {

			// When the Facebook banner fails to load, an AdMob banner is requested in its place.
			loadAndShowAdmobBanner ();
			currentADMobAdViewPosition = GoogleMobileAds.Api.AdPosition.Top;
			Debug.Log ("Ad view failed to load with error: " + error);
		};
		adView.AdViewWillLogImpression = delegate {
			Debug.Log ("Ad view logged impression.");
		};
		adView.AdViewDidClick = delegate {
			Debug.Log ("Ad view clicked.");
		};

		adView.LoadAd ();




	}


	#endregion




	#region AdMob_Banner

	private void loadAndShowAdmobBanner ()
	{
		bannerView = new BannerView (bannerADMobID, GoogleMobileAds.Api.AdSize.SmartBanner, currentADMobAdViewPosition);
		// Called when an ad request has successfully loaded.
		this.bannerView.OnAdLoaded += this.HandleAdLoaded;
		// Called when an ad request failed to load.
		this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		// Called when an ad is clicked.
		this.bannerView.OnAdOpening += this.HandleAdOpened;
		// Called when the user returned from the app after an ad click.
		this.bannerView.OnAdClosed += this.HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
		// Load a banner ad
		this.bannerView.LoadAd (this.CreateAdRequest ());
		bannerView.Show ();
	}



	//	Create an ad request
	private AdRequest CreateAdRequest ()
	{
		// This is a plain request with no targeting or test devices. Both AdMob banners and
		// interstitials use it.
		return new AdRequest.Builder ()
				.Build ();
	}

	#endregion

	#region FB_Interstitial
	// FB Interstitial
	private void LoadInterstitialFacebook ()
	{
		// Initialize the ad.
		interstitialAd = new AudienceNetwork.InterstitialAd (interstitialFBID);

		// Register the ad view for ad events.
		interstitialAd.Register (gameObject);

		// Set delegates to get notified on changes or when the user interacts with the ad.
		interstitialAd.InterstitialAdDidLoad = delegate {
			Debug.Log ("Interstitial ad loaded.");
			// isLoaded becomes true only in this callback. A failed load leaves it false, which
			// sends ShowInterstitialFacebook to AdMob.
			isLoaded = true;
		};
		interstitialAd.InterstitialAdDidFailWithError = delegate(string error) {
			Debug.Log ("Interstitial ad failed to load with error: " + error);
		};
		interstitialAd.InterstitialAdWillLogImpression = delegate {
			Debug.Log ("Interstitial ad logged impression.");
		};
		interstitialAd.InterstitialAdDidClick = delegate {
			Debug.Log ("Interstitial ad clicked.");
		};

		// Initiate a request to load an ad.
		interstitialAd.LoadAd ();
	}

	// Show the interstitial ad when tapped.
	public void ShowInterstitialFacebook ()
	{
		if (isLoaded) {
			interstitialAd.Show ();
			// The shown ad is marked as used and a fresh one is requested at once, so the next
			// call has one loading.
			isLoaded = false;
			LoadInterstitialFacebook ();
			Debug.Log ("Ad Shown Interstitial. Click load to request an ad.");
		} else {
			// If AdMob is not ready either, nothing is shown.
			ShowInterstitialAdmob();
			Debug.Log ("Ad not loaded. Click load to request an ad.");
		}
	}

	#endregion

	#region FB_RewardedVideos
	// FB RewardedVideo
	public void LoadRewardedVideoFacebook ()
	{
		rewardedVideoFacebook = new RewardedVideoAd (rewardedVideoFBID);
		// Register the ad view for ad events.
		rewardedVideoFacebook.Register (gameObject);
	

		// Set delegates to get notified on changes or when the user interacts with the ad.
		rewardedVideoFacebook.RewardedVideoAdDidLoad = delegate {
			// isLoadedVideo is set only here. Until then, ShowRewardedVideoFacebook takes the
			// failure path.
			isLoadedVideo = true;
		};
		rewardedVideoFacebook.RewardedVideoAdDidFailWithError = delegate(string error) {
			Debug.Log ("RewardedVideo ad failed to load with error: " + error);
		};
		rewardedVideoFacebook.RewardedVideoAdWillLogImpression = delegate {
			Debug.Log ("RewardedVideo ad logged impression.");
		};
		rewardedVideoFacebook.RewardedVideoAdDidClick = delegate {
			Debug.Log ("RewardedVideo ad clicked.");
		};
		// Initiate a request to load an ad.
		rewardedVideoFacebook.LoadAd ();
	}

	// Show the RewardedVideo ad when tapped.
	public void ShowRewardedVideoFacebook ()
	{
		// This is the last link after Unity Ads. Without a loaded video, the failure handler runs.
		if (isLoadedVideo) {
			rewardedVideoFacebook.Show ();
			isLoadedVideo = false;
			
			RewardedVideoSuccess ();
			LoadRewardedVideoFacebook ();
		} else {

			RewardedVideoFailure ();
			Debug.Log ("Ad not loaded. Click load to request an ad.");
		}
	}

	public void RewardedVideoSuccess ()
	{
		print ("Do whatever to do with game things.");
		PlayerPrefs.SetInt ("VideoWatched", 1);
	}

	public void RewardedVideoFailure ()
	{
		print ("Show Failure Panel.");
	}
	#endregion




	#region AdMob_Interstitial
	private void LoadInterstitialAdmob ()
	{
		// Initialize an InterstitialAd.
		if (interstitial != null) {
			// The previous AdMob interstitial is destroyed before the field is replaced, so each
			// load keeps one live instance.
			interstitial.Destroy ();
		}

		interstitial = new GoogleMobileAds.Api.InterstitialAd (interstitialADMobID);
		// Called when an ad request has successfully loaded.
		this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
		// Called when the ad is closed.
		this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

		// Load an interstitial ad
		this.interstitial.LoadAd (this.CreateAdRequest ());
	}

	// Show AdMob interstitial ad
	public void ShowInterstitialAdmob ()
	{
		// After a show, the next interstitial is requested right away. When none is ready, only a
		// log line results.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			LoadInterstitialAdmob ();
		}
		else
			print ("Interstitial is not ready yet");
	}
	#endregion

	#region Unity_RewaredVideos

	// Show Unity AD if not load SHOW FB AD :-D
	public void ShowUnityRewaredVideoAD ()
	{
		// The default Unity Ads placement is checked. If it is not ready, the Facebook rewarded
		// video is tried instead.
		if (Advertisement.IsReady ()) {
			var options = new ShowOptions {resultCallback = HandleShowResult};
			Advertisement.Show (options);
		} else {
			ShowRewardedVideoFacebook ();
		}
	}

	public void HandleShowResult (ShowResult result)
	{
		// "VideoWatched" is saved in PlayerPrefs and persists between sessions. Finished and
		// Skipped both store 1, and Failed stores 0.
		if (result == ShowResult.Finished) {
			RewardedVideoSuccess ();
			PlayerPrefs.SetInt ("VideoWatched", 1);
		} else if (result == ShowResult.Skipped) {
			RewardedVideoSuccess ();
			PlayerPrefs.SetInt ("VideoWatched", 1);
		} else if (result == ShowResult.Failed) {
			RewardedVideoFailure ();
			PlayerPrefs.SetInt ("VideoWatched", 0);

		}
	}
	#endregion



	#region AdMob_Callbacks
	// Adomb Intersitial Callbacks
	public void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		print ("HandleInterstitialLoaded event received");
	}

	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print ("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened (object sender, EventArgs args)
	{
		print ("HandleInterstitialOpened event received");
	}

	public void HandleInterstitialClosed (object sender, EventArgs args)
	{
		print ("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
		print ("HandleInterstitialLeftApplication event received");
	}

	// AdMob Banner Callbacks


	public void HandleAdLoaded (object sender, EventArgs args)
	{
		print ("HandleAdLoaded event received");
	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print ("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened (object sender, EventArgs args)
	{
		print ("HandleAdOpened event received");
	}

	public void HandleAdClosed (object sender, EventArgs args)
	{
		print ("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication (object sender, EventArgs args)
	{
		print ("HandleAdLeftApplication event received");
	}

	#endregion
}
