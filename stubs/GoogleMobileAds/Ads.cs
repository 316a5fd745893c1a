// Stands in for the Google Mobile Ads plug-in: no ad network here. Each call prints the line of
// what the real plug-in would do, through the plug-in's own client interfaces in src/.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class BannerView
	{
		private IGoogleMobileAdsBannerClient _client = new StandInAdClient( null );

		public BannerView( string adUnitId, AdSize adSize, AdPosition position )
		{
			_client.CreateBannerView( adUnitId, adSize, position );
		}

		public void LoadAd( AdRequest request )
		{
			_client.LoadAd( request );
		}

		public void Show()
		{
			_client.ShowBannerView();
		}

		public void Hide()
		{
			_client.HideBannerView();
		}

		public void Destroy()
		{
			_client.DestroyBannerView();
		}
	}

	public class InterstitialAd : IAdListener
	{
		private IGoogleMobileAdsInterstitialClient _client;

		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd( string adUnitId )
		{
			_client = new StandInAdClient( this );
			_client.CreateInterstitialAd( adUnitId );
		}

		public void LoadAd( AdRequest request )
		{
			_client.LoadAd( request );
		}

		public bool IsLoaded()
		{
			return _client.IsLoaded();
		}

		public void Show()
		{
			_client.ShowInterstitial();
		}

		public void Destroy()
		{
			_client.DestroyInterstitial();
		}

		void IAdListener.FireAdClosed()
		{
			if ( AdClosed != null )
			{
				AdClosed( this, EventArgs.Empty );
			}
		}

		void IAdListener.FireAdLoaded()
		{
		}

		void IAdListener.FireAdFailedToLoad( string message )
		{
		}

		void IAdListener.FireAdOpened()
		{
		}

		void IAdListener.FireAdClosing()
		{
		}

		void IAdListener.FireAdLeftApplication()
		{
		}
	}
}

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// One ad, banner or interstitial. An interstitial is loaded once LoadAd has run; shown, it is
	/// closed at once, as if the player closed it.
	/// </summary>
	internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		private IAdListener _listener;
		private string _kind;
		private string _adUnitId;
		private bool _loaded;

		public StandInAdClient( IAdListener listener )
		{
			_listener = listener;
		}

		private void Print( string what )
		{
			Console.WriteLine( "[ads] " + _kind + " " + _adUnitId + ": " + what );
		}

		public void CreateBannerView( string adUnitId, AdSize adSize, AdPosition position )
		{
			_kind = "banner";
			_adUnitId = adUnitId;
			Print( "created at " + position );
		}

		public void CreateInterstitialAd( string adUnitId )
		{
			_kind = "interstitial";
			_adUnitId = adUnitId;
		}

		public void LoadAd( AdRequest request )
		{
			_loaded = true;
			Print( "loaded" );
		}

		public bool IsLoaded()
		{
			return _loaded;
		}

		public void ShowBannerView()
		{
			Print( "shown" );
		}

		public void HideBannerView()
		{
			Print( "hidden" );
		}

		public void DestroyBannerView()
		{
			Print( "destroyed" );
		}

		public void ShowInterstitial()
		{
			Print( "shown" );
			_loaded = false;
			Print( "closed" );
			_listener.FireAdClosed();
		}

		public void DestroyInterstitial()
		{
			Print( "destroyed" );
		}

		/// <summary>
		/// No purchases are made through the stand-in's ads.
		/// </summary>
		public void SetInAppPurchaseParams( IInAppPurchaseListener listener, string androidPublicKey )
		{
		}
	}
}
