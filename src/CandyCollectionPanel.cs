using UnityEngine;

public class CandyCollectionPanel : BasePanel {

	// Use this for initialization
	void Start () {
		GoogleAnalytics.LogScreenView ("Candy Collection Screen");
		// Both branches show the ad after 10 seconds.
		if(AdvertisementManager.Instance.firstSessionPlayed)
		{
			
			Invoke ("ShowAd",10);

		}else
			Invoke ("ShowAd",10);
	}

	void ShowAd(){
		AdvertisementManager.Instance.ShowAd (eAdsLoop.GAMEOVER);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
