// Stand-in for the Android ad plugin com.example.googleplayplugin.playads, which AdmobInterstitial
// creates through AndroidJavaObject by its Java class name (advert services are not rebuilt): an
// interstitial asked for is loaded at once, and showing it prints that it was shown.
using System;

namespace com.example.googleplayplugin
{
	public class playads
	{
		private string unitId;

		public void playintads(string unitId)
		{
			this.unitId = unitId;
			Console.WriteLine("advert requested: AdMob interstitial " + unitId);
		}

		public bool isInterstitialLoaded()
		{
			return unitId != null;
		}

		public void displayInterstitial()
		{
			Console.WriteLine("advert shown: AdMob interstitial " + unitId);
		}
	}
}
