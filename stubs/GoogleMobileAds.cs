// Stand-in for the Google Mobile Ads plug-in (an ad service, not rebuilt): no ads are fetched; an
// interstitial's load answers at the next frame, as a request's answer comes later; showing, hiding or
// destroying a banner and showing an interstitial print a line.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) => Console.WriteLine("ad: initialized");
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly AdPosition position;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
		public void LoadAd(AdRequest request) => Console.WriteLine("ad: banner loaded");
		public void Show() => Console.WriteLine("ad: banner shown at " + position);
		public void Hide() => Console.WriteLine("ad: banner hidden");
		public void Destroy() => Console.WriteLine("ad: banner destroyed");
	}

	public class InterstitialAd
	{
		bool destroyed;
		public event EventHandler<EventArgs> OnAdLoaded;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) => UnityEngine.Engine.callbacks.Enqueue(() => {
			if (destroyed) return;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		});
		public void Show() => Console.WriteLine("ad: interstitial shown");
		public void Destroy() => destroyed = true;
	}
}
