// Stand-in for the ad network's SDK: prints what it would show instead of showing an ad.
using System;

public static class AdNetwork
{
	public static void ShowInterstitial(int spot)
	{
		Console.WriteLine("[ad] interstitial at spot " + spot);
	}

	public static void SetBannerVisible(bool visible)
	{
		Console.WriteLine("[ad] banner " + (visible ? "shown" : "hidden"));
	}
}
