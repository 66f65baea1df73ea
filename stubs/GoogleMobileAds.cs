// Stand-in for the ads plugin: there is no ad network here; every load is answered, filled, on the engine's next frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest { public class Builder { public AdRequest Build() => new AdRequest(); } }
	public class AdSize { public static readonly AdSize SmartBanner = new AdSize(); }
	public enum AdPosition { Bottom }
	public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

	public class Ad
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		/// <summary>
		/// Nothing in this stub raises AdFailedToLoad, unlike the real plugin, which raises it when
		/// a request fails.
		/// </summary>
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		protected bool loaded, destroyed;

		public void LoadAd(AdRequest request) => Host.Later(() => { loaded = true; Filled(); AdLoaded?.Invoke(this, EventArgs.Empty); });
		protected virtual void Filled() { }

		// The viewer closes a shown ad on the next frame.
		protected void Open()
		{
			AdOpened?.Invoke(this, EventArgs.Empty);
			Host.Later(() => { Console.WriteLine("The viewer closes the ad"); AdClosing?.Invoke(this, EventArgs.Empty); AdClosed?.Invoke(this, EventArgs.Empty); });
		}
	}

	public class BannerView : Ad
	{
		AdPosition position;
		/// <summary>
		/// The unit id and size are ignored here.
		/// </summary>
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
		protected override void Filled() => Console.WriteLine("Banner shows at " + position);
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) { }
		public bool IsLoaded() => loaded && !destroyed;
		public void Destroy() { destroyed = true; Console.WriteLine("Interstitial destroyed"); }

		public void Show()
		{
			if (!IsLoaded()) return;
			Console.WriteLine("Interstitial shows");
			Open();
		}
	}
}
