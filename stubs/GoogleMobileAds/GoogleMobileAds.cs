// Stand-in for AdMob (GoogleMobileAds.Api): a load completes on the next frame through the
// caller's events, failing when ADS_NO_FILL names "admob"; a shown ad writes a line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public static class MobileAds
	{
		/// <summary>
		/// Does nothing here; the plugin's Initialize starts the SDK, while these stub ads load
		/// without it.
		/// </summary>
		public static void Initialize(string appId)
		{
		}
	}

	public abstract class AdMobAd
	{
		protected bool loaded, destroyed;
		public EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public void LoadAd(AdRequest request) => EngineLoop.Later(() =>
		{
			if (destroyed)
				return;
			if (AdFill.Fills("admob"))
			{
				loaded = true;
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
				Loaded();
			}
			else
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
		});

		protected virtual void Loaded()
		{
		}

		public virtual void Destroy() => destroyed = true;
	}

	public class BannerView : AdMobAd
	{
		bool wanted, visible;

		/// <summary>
		/// The unit id, size and position are ignored, so every banner behaves the same.
		/// </summary>
		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
		}

		public void Show()
		{
			wanted = true;
			Loaded();
		}

		protected override void Loaded()
		{
			if (!loaded || !wanted || visible || destroyed)
				return;
			visible = true;
			EngineLoop.Print("AdMob banner shown");
		}

		public void Hide()
		{
			if (visible)
				EngineLoop.Print("AdMob banner hidden");
			wanted = visible = false;
		}

		public override void Destroy()
		{
			Hide();
			base.Destroy();
		}
	}

	public class InterstitialAd : AdMobAd
	{
		public InterstitialAd(string adUnitId)
		{
		}

		public bool IsLoaded() => loaded && !destroyed;

		public void Show()
		{
			if (!IsLoaded())
				return;
			loaded = false;
			EngineLoop.Print("AdMob interstitial shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
		}
	}
}
