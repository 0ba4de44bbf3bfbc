// Stand-in for the AdMob plug-in's bridge (AdmobInfo), the ad network that is
// not here: a video and an interstitial always count as loaded ("Yes"); one asked for with "Show" is
// watched at once (a line says so), and a video then reports its reward and is loaded again.
// A test may set the fields itself, as the network would.
using System;

public static class AdmobInfo
{
	static string video = "Yes";
	static string interstitial = "Yes";
	public static string IsVideoShowed = "";

	public static string IsVideoLoaded
	{
		get { return video; }
		set
		{
			video = value;
			if (value != "Show") return;
			Console.WriteLine("(a video ad is watched)");
			IsVideoShowed = "Show_Ok";
			video = "Yes";
		}
	}

	public static string IsAdInterstitial
	{
		get { return interstitial; }
		set
		{
			interstitial = value;
			if (value != "Show") return;
			Console.WriteLine("(an interstitial ad is watched)");
			interstitial = "Yes";
		}
	}
}
