/*
 * Logs the sorting screen view and requests an interstitial ad 10 seconds after start.
 */
using UnityEngine;

public class SortingItems : BasePanel
{
	void Start()
	{
		GoogleAnalytics.LogScreenView("Sorting Items Screen");
		if(AdvertisementManager.Instance.firstSessionPlayed)
		{
			Invoke("ShowAd",10.0f);
		}
		else
		{
			Invoke("ShowAd",10.0f);
		}
	}
	void ShowAd()
	{
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}
}
