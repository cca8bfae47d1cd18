// Stand-ins for the game's outside services: Chartboost (more apps), Google Analytics and the
// AdvertisementManager ad plug-in. Not the real SDKs: each logs what it was asked through Debug.Log.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation { name = "Default" };
		public string name;
	}

	public static class Chartboost
	{
		// The stand-in always has a more-apps page to show.
		public static bool hasMoreApps(CBLocation location)
		{
			Debug.Log("Chartboost: has more apps at " + location.name);
			return true;
		}

		public static void showMoreApps(CBLocation location) => Debug.Log("Chartboost: more apps shown at " + location.name);
	}
}

public static class GoogleAnalytics
{
	public static void LogScreenView(string screen) => Debug.Log("Analytics: screen " + screen);

	public static void LogEvent(string category, string action, string label, long value) =>
		Debug.Log("Analytics: event " + category + ", " + action + ", " + label + ", " + value);
}

public enum eAdsLoop { MAINMENU, GAMEOVER }

public class AdvertisementManager : MonoBehaviour
{
	public bool firstSessionPlayed;

	public static AdvertisementManager Instance => FindObjectOfType<AdvertisementManager>() ?? new GameObject("AdvertisementManager").AddComponent<AdvertisementManager>();

	public void ShowAd(eAdsLoop loop) => Debug.Log("Ad: interstitial " + loop);

	public void ShowBannerAd() => Debug.Log("Ad: banner shown");

	public void HideBannerAd() => Debug.Log("Ad: banner hidden");

	// The stand-in's viewer always watches the rewarded video to its end.
	public void ShowRewardedVideo(Action onWatched)
	{
		Debug.Log("Ad: rewarded video watched");
		onWatched();
	}
}
