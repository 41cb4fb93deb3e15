using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class Advertisement
{
	public static BannerView bannerView;

	private static string bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
	private static string testDevice = "YOUR_TEST_DEVICE_ID";

	public static void RequestBanner ()
	{
		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView (bannerAdUnitId, AdSize.Banner, AdPosition.Top);

		// Register for ad events.
		bannerView.OnAdLoaded += HandleOnAdLoaded;

		// Load a banner ad.
		AdRequest request = new AdRequest.Builder ().AddTestDevice (testDevice).Build ();
		bannerView.LoadAd (request);
	}

	public static void HandleOnAdLoaded (object sender, EventArgs args)
	{
		// Each loaded banner is hidden at once and stays hidden until ShowBanner is called.
		HideBanner ();
	}

	/// <summary>
	/// bannerView is assigned only in RequestBanner, so this and ShowBanner throw if called before
	/// it.
	/// </summary>
	public static void HideBanner ()
	{
		bannerView.Hide ();
	}

	public static void ShowBanner ()
	{
		bannerView.Show ();
	}
}
