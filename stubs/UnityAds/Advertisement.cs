// Stand-in for Unity Ads (UnityEngine.Advertisements): a video is ready unless ADS_NO_FILL names
// "unity"; a shown video writes a line and reports Finished on the next frame.
using System;
using System.Linq;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady() => AdFill.Fills("unity");

		public static void Show(ShowOptions options)
		{
			EngineLoop.Print("Unity Ads: rewarded video shown");
			EngineLoop.Later(() => options.resultCallback?.Invoke(ShowResult.Finished));
		}
	}
}

namespace UnityEngine
{
	/// <summary>Every ad network fills but those named in ADS_NO_FILL (unity, admob, facebook).</summary>
	internal static class AdFill
	{
		internal static bool Fills(string network) =>
			!(Environment.GetEnvironmentVariable("ADS_NO_FILL") ?? "").Split(',').Select(n => n.Trim()).Contains(network);
	}
}
