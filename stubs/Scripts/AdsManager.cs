// Stand-in for the ad networks' manager (outside code, not its source): each call prints what it
// would show or hide.
using UnityEngine;

public class AdsManager
{
	public static void ShowBanner ()
	{
		Debug.Log ("[ads] show banner");
	}

	public static void HideBanner ()
	{
		Debug.Log ("[ads] hide banner");
	}

	public static void ShowInterstitial ()
	{
		Debug.Log ("[ads] interstitial");
	}

	public static void ShowStaticInterstitial ()
	{
		Debug.Log ("[ads] static interstitial");
	}

	public static void ShowUnityInterstitial ()
	{
		Debug.Log ("[ads] Unity interstitial");
	}

	public static void ShowAdmobInterstitial ()
	{
		Debug.Log ("[ads] AdMob interstitial");
	}
}
