// Stand-in for the Heyzap advert SDK's interstitial (advert services are not rebuilt): showing one
// prints that it was shown.
using System;

public class HZInterstitialAd
{
	public static void show(string tag)
	{
		Console.WriteLine("advert shown: Heyzap interstitial");
	}
}
