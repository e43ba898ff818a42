// Stand-in for the ad network's SDK, which shows interstitials on the device only: it prints and
// counts the ads that it is asked to show.
using UnityEngine;

public static class AdNetwork
{
	public static int Shown;

	public static void ShowInterstitial (string adUnitId)
	{
		Shown++;
		Debug.Log ("Interstitial shown for " + adUnitId);
	}
}
