// Stand-in for the ad service, which is not rebuilt: not its own code. It only prints what would be
// shown.
using UnityEngine;

public static class AdvertisementHandler
{
	public static void ShowAds()
	{
		Debug.Log("ads: shown");
	}

	public static void HideAds()
	{
		Debug.Log("ads: hidden");
	}
}
