// Stand-in of the Google Mobile Ads service: no network; an ad loads at once, and showing one logs it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition
	{
		Top,
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		readonly string adUnitId;

		public event EventHandler<EventArgs> OnAdLoaded;
		/// <summary>
		/// Never raised in this stub, whereas the SDK raises it when a request fails.
		/// </summary>
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("Banner " + adUnitId + " loaded");
			if (OnAdLoaded != null) {
				OnAdLoaded(this, EventArgs.Empty);
			}
		}

		public void Hide()
		{
			// Only logs, whereas the SDK hides the banner.
			Debug.Log("Banner " + adUnitId + " hidden");
		}

		public void Destroy()
		{
			Debug.Log("Banner " + adUnitId + " destroyed");
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (OnAdLoaded != null) {
				OnAdLoaded(this, EventArgs.Empty);
			}
		}

		public bool IsLoaded() { return loaded; }

		/// <summary>Shows the loaded ad once, which uses it up.</summary>
		public void Show()
		{
			if (loaded) {
				loaded = false;
				Debug.Log("Interstitial " + adUnitId + " shown");
			}
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
