// Stand-in for the Google Mobile Ads plug-in (an ad service, not rebuilt): no ads are fetched; loading
// marks an ad loaded and showing or hiding one prints a line.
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
	}

	public class InterstitialAd
	{
		bool loaded;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void Show() => Console.WriteLine("ad: interstitial shown");
	}
}
