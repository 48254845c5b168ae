/*
 * Holds a single persistent ad controller that, on Start, builds and loads a bottom banner and two
 * interstitials, each with a freshly built request. Other scripts find it on the "Add" object and
 * call showB, HideBannerAds, showI or showIV, or the two store-link methods. A show call displays
 * an interstitial only if it already reports loaded; otherwise it just prints a message. Both
 * interstitials share one set of handlers. A closing, closed or left-application event from either
 * one destroys and re-requests both, so every dismissal leads to fresh loads.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	/// <summary>
	/// The first instance to wake sets this field, and later copies destroy their own GameObject in
	/// Awake, so Instance refers to that first one.
	/// </summary>
	static GoogleMobileAdsDemoScript instance = null;

	public static GoogleMobileAdsDemoScript Instance { get { return instance; } }


	/// <summary>
	/// Assigned in RequestBanner during Start, and showB and HideBannerAds dereference it, so they
	/// depend on Start having run.
	/// </summary>
	private BannerView bannerView;
	/// <summary>
	/// Both interstitial fields are replaced with new objects, not reloaded in place, whenever a
	/// closing, closed or left-application handler fires.
	/// </summary>
	private InterstitialAd interstitial;
	private InterstitialAd interstitialVideo;

	void Awake()
	{
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		} 

		else {
			instance = this;
		}

		// Kept across scene loads so the loaded ads and their event subscriptions survive level
		// changes.
		DontDestroyOnLoad(gameObject);
	}

	void Start ()
	{

		RequestBanner ();
		RequestInterstitial ();
		RequestInterstitialVideo ();
	}

	public void RateUsLink() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenrofenstudio.racingsportscarstunt");
		}
	public void MoreGamesLink(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Zenrofen+Studios");
	}


	public void showB ()
	{
		bannerView.Show();
	}
	public void HideBannerAds(){
		bannerView.Hide ();
	}

	public void showI ()
	{

		ShowInterstitial ();


	}

	public void showIV ()
	{

		ShowInterstitialVideo ();


	}

	IEnumerator DisplayInterstitial ()
	{

		yield return new WaitForSeconds (2.0f);
	}

	IEnumerator DisplayInterstitialVideo ()
	{

		yield return new WaitForSeconds (2.0f);
	}

	void RequestInterstitialVideo ()
	{
		string adUnitId = "ca-app-pub-0000000000000000/3333333333";
		// Create an interstitial video.
		interstitialVideo = new InterstitialAd (adUnitId);


		// Register for ad events.
		interstitialVideo.AdLoaded += HandleInterstitialLoaded;
		// Reuses the plain interstitial's handlers, so an event from either ad runs the same code,
		// which touches both fields.
		interstitialVideo.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitialVideo.AdOpened += HandleInterstitialOpened;
		interstitialVideo.AdClosing += HandleInterstitialClosing;
		interstitialVideo.AdClosed += HandleInterstitialClosed;
		interstitialVideo.AdLeftApplication += HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		interstitialVideo.LoadAd (createAdRequest ());
	
	}

	void RequestBanner ()
	{
		string adUnitId = "ca-app-pub-0000000000000000/1111111111";
		// SmartBanner fits the banner to the screen width, and AdPosition.Bottom anchors it to the
		// lower edge.
		bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd (createAdRequest ());

	}

	void RequestInterstitial ()
	{
		string adUnitId = "ca-app-pub-0000000000000000/2222222222";
		// Create an interstitial.
		interstitial = new InterstitialAd (adUnitId);
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		interstitial.LoadAd (createAdRequest ());
	}

	AdRequest createAdRequest ()
	{
		// Every call builds a new request that marks the simulator and one listed device as test
		// devices and adds keyword, gender, birthday, a child-directed flag and one extra
		// key/value pair.
		return new AdRequest.Builder ()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")        // My test device.
			.AddKeyword("game")                          // Keyword to be used for targeting.
			.SetGender(Gender.Male)                    // Demographic information.
			.SetBirthday(new DateTime(1985, 1, 1))     // Birthday to be used for targeting.
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")             // Extra parameters for the ad network.
			.Build();
	}

	void ShowInterstitial ()
	{
		// The IsLoaded guard means a call made while loading, or after a failed load, only logs.
		// The failure handler just prints, so new loads start only from the closing, closed or
		// left-application handlers.
		if (interstitial.IsLoaded ()) {

			interstitial.Show ();
										
		
		} else {
			MonoBehaviour.print ("Interstitial is not ready yet.");
		}
	}

	void ShowInterstitialVideo ()
	{
		if (interstitialVideo.IsLoaded ()) {

			interstitialVideo.Show ();


		} else {
			MonoBehaviour.print ("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers

	public void HandleAdLoaded (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print ("HandleFailedToReceiveAd event received with message: "
			+ args.Message);
	}

	public void HandleAdOpened (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdOpened event received");
	}

	void HandleAdClosing (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdClosing event received");
	}

	public void HandleAdClosed (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialFailedToLoad event received with message: "
			+ args.Message);
	}

	public void HandleInterstitialOpened (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialOpened event received");
	}

	/// <summary>
	/// Destroys both interstitials, not only the sender, then builds and loads fresh ones. Closed
	/// and LeftApplication do the same, so each dismissal path ends with new ad objects in both
	/// fields.
	/// </summary>
	void HandleInterstitialClosing (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialClosing event received");
		// Destroy must come before the Request calls, because those calls overwrite the fields and
		// the old objects could then no longer be reached.
		interstitial.Destroy ();
		interstitialVideo.Destroy ();
		RequestInterstitial();
		RequestInterstitialVideo();
	}

	public void HandleInterstitialClosed (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialClosed event received");
		interstitial.Destroy ();
		interstitialVideo.Destroy ();
		RequestInterstitial();
		RequestInterstitialVideo();
	}

	public void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialLeftApplication event received");
		interstitial.Destroy ();
		interstitialVideo.Destroy ();
		RequestInterstitial();
		RequestInterstitialVideo();
	}

	#endregion
}
