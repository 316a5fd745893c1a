/*
 * Keeps one persistent ad object that loads an interstitial as soon as it wakes, and loads a fresh
 * one each time the shown one is closed. It also builds a bottom banner on request. The static
 * StartBanner, EndBanner and StartInterstitial reach the instance through _inst and do nothing
 * until Awake has set it. is_close_interstitial marks that the closed interstitial must be
 * destroyed before its replacement is created.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMobAdd : MonoBehaviour
{

	public string Android_Banner;
	public string Android_Interstitial;

	public string ios_Banner;
	public string ios_Interstitial;

	private InterstitialAd _interstitial;
	private BannerView _bannerView;
	private AdRequest _request;

	private static AdMobAdd _inst;

	private bool is_close_interstitial = false;

	void Awake()
	{
		_inst = this;
		DontDestroyOnLoad( this );
		
		// Loads the first interstitial at startup so StartInterstitial can find one ready later.
		this.RequestInterstitial();
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void RequestBanner()
	{
		string unitIdBanner = this.Android_Banner;

		// Any earlier banner is destroyed before a new one takes the reference, so repeated
		// StartBanner calls leave only one banner alive.
		if ( this._bannerView != null )
		{
			this._bannerView.Destroy();
		}

		this._bannerView = new BannerView( unitIdBanner, AdSize.Banner, AdPosition.Bottom );
		AdRequest request = new AdRequest.Builder().Build();
		this._bannerView.LoadAd( request );
		this._bannerView.Show();
	}

	public void RequestInterstitial()
	{
		string unitIdInterstitial = this.Android_Interstitial;

		if ( this.is_close_interstitial )
		{
			this._interstitial.Destroy();
		}

		// Create an interstitial.
		this._interstitial = new InterstitialAd( unitIdInterstitial );
		this._request = new AdRequest.Builder().Build();
		this._interstitial.LoadAd( this._request );

		// Register for ad events.
		this._interstitial.AdClosed += HandleAdClosed;

		this.is_close_interstitial = false;
	}

	/// <summary>
	/// Runs when the shown interstitial closes: it sets the flag so RequestInterstitial destroys
	/// this ad, then loads the next one.
	/// </summary>
	void HandleAdClosed( object sender, System.EventArgs e )
	{
		this.is_close_interstitial = true;
		this.RequestInterstitial();
	}

	public static void StartBanner()
	{
		if ( AdMobAdd._inst != null )
		{
			AdMobAdd._inst.RequestBanner();
		}
	}
	public static void EndBanner()
	{
		if ( AdMobAdd._inst != null )
		{
			AdMobAdd._inst._bannerView.Hide();
		}
	}

	public static void StartInterstitial()
	{
		// Show runs only once the ad reports loaded; a call made before that does nothing and does
		// not retry.
		if ( AdMobAdd._inst != null && AdMobAdd._inst._interstitial.IsLoaded() )
		{
			AdMobAdd._inst._interstitial.Show();
		}
	}
}
