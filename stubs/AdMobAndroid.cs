// Stand-in for the ad plug-in (AdMobAndroid): an ad service, not rebuilt. Each call prints one line
// naming itself, and no interstitial is ever ready.
using UnityEngine;

public static class AdMobAndroid
{
	public static void hideBanner(bool shouldHide) { Engine.Print("AdMobAndroid.hideBanner(" + shouldHide + ")"); }
	public static void requestInterstital(string unitId) { Engine.Print("AdMobAndroid.requestInterstital(" + unitId + ")"); }
	public static bool isInterstitalReady() { Engine.Print("AdMobAndroid.isInterstitalReady: False"); return false; }
	public static void displayInterstital() { Engine.Print("AdMobAndroid.displayInterstital()"); }
}
