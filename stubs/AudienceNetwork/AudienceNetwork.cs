// Stand-in for Facebook's Audience Network: a load completes on the next frame through the
// caller's delegates, failing when ADS_NO_FILL names "facebook"; a shown ad writes a line.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdPosition
	{
		TOP
	}

	public enum AdSize
	{
		BANNER_HEIGHT_50
	}

	public abstract class Ad
	{
		readonly string kind;
		protected bool loaded, disposed;

		protected Ad(string kind) => this.kind = kind;

		public void Register(GameObject owner)
		{
		}

		protected void Load(Action didLoad, Action<string> didFail) => EngineLoop.Later(() =>
		{
			if (disposed)
				return;
			if (AdFill.Fills("facebook"))
			{
				loaded = true;
				didLoad();
			}
			else
				didFail("No fill");
		});

		/// <summary>Shows a loaded ad once; a new one must be loaded for the next show.</summary>
		protected bool Display(string where = "")
		{
			if (!loaded || disposed)
				return false;
			EngineLoop.Print("Facebook " + kind + " shown" + where);
			loaded = false;
			return true;
		}
	}

	public class AdView : Ad
	{
		bool shown;
		public Action AdViewDidLoad, AdViewWillLogImpression, AdViewDidClick;
		public Action<string> AdViewDidFailWithError;

		/// <summary>
		/// The placement id and size are ignored, so every banner loads alike; in the real SDK the
		/// placement id selects what is requested.
		/// </summary>
		public AdView(string placementId, AdSize size) : base("banner")
		{
		}

		public void LoadAd() => Load(() => AdViewDidLoad?.Invoke(), error => AdViewDidFailWithError?.Invoke(error));

		public void Show(AdPosition position) => shown = Display(" at " + position);

		public void Dispose()
		{
			if (shown && !disposed)
				EngineLoop.Print("Facebook banner hidden");
			disposed = true;
		}

		public static implicit operator bool(AdView view) => view != null && !view.disposed;
	}

	public class InterstitialAd : Ad
	{
		public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick;
		public Action<string> InterstitialAdDidFailWithError;

		public InterstitialAd(string placementId) : base("interstitial")
		{
		}

		public void LoadAd() => Load(() => InterstitialAdDidLoad?.Invoke(), error => InterstitialAdDidFailWithError?.Invoke(error));

		public void Show() => Display();
	}

	public class RewardedVideoAd : Ad
	{
		public Action RewardedVideoAdDidLoad, RewardedVideoAdWillLogImpression, RewardedVideoAdDidClick;
		public Action<string> RewardedVideoAdDidFailWithError;

		public RewardedVideoAd(string placementId) : base("rewarded video")
		{
		}

		public void LoadAd() => Load(() => RewardedVideoAdDidLoad?.Invoke(), error => RewardedVideoAdDidFailWithError?.Invoke(error));

		public void Show() => Display();
	}
}
