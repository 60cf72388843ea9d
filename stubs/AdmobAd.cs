// Stand-in for the ad plug-in (an ad service, not rebuilt): an interstitial asked for is ready at
// once, and showing it prints that it was shown and uses it up.
using System;

public class AdmobAd {
	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance(){
		return instance;
	}

	public void LoadInterstitialAd(bool hidden){
		AdmobAdListener.isReadyToShowInterstitial = true;
	}

	public void ShowInterstitialAd(){
		if (AdmobAdListener.isReadyToShowInterstitial) {
			AdmobAdListener.isReadyToShowInterstitial = false;
			Console.WriteLine("interstitial shown");
		}
	}
}

public class AdmobAdListener {
	public static bool isReadyToShowInterstitial;
}
