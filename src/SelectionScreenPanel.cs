/*
 * Manages the game selection grid. On start it plays the grid tween chosen by
 * GameManager.sceneNumber and reveals unlocked games. Tapping an unlocked game sets selectedGame,
 * emits its particles and after 1.5 s pushes that game's panel. Tapping a locked one hands its
 * data to InAppPurchases and opens the watch-video popup.
 */
using UnityEngine;

public class SelectionScreenPanel : BasePanel
{
	public ParticleEmitter[] part;
	public GameObject grid;
	BaseItem itemToUnlock;
	public GameObject[] gameInGrid;
	void Start()
	{
		AdvertisementManager.Instance.ShowBannerAd();
		GoogleAnalytics.LogScreenView("Selection Screen");
		if(AdvertisementManager.Instance.firstSessionPlayed)
		{
			Invoke("ShowAd",3.0f);
		}
		// sceneNumber indexes the grid's TweenPosition components, e.g. 3 after price detection
		// plays the fourth tween.
		grid.gameObject.GetComponents<TweenPosition>()[Singleton<GameManager>.Instance.sceneNumber].PlayForward();
		InitializeGameArray();
	}
	public void InitializeGameArray()
	{
		int id=0;
		// Dictionary keys are walked in enumeration order, and the running id must line up with
		// the gameInGrid order.
		foreach(string key in Singleton<GameManager>.Instance.gameSelectionDictionary.Keys)
		{
			Debug.Log("Unlocked");
			if(!Singleton<GameManager>.Instance.gameSelectionDictionary[key].isLocked)
			{
				// For unlocked games the first child is hidden and the parent object is activated.
				gameInGrid[id].transform.GetChild(0).gameObject.SetActive(false);
				gameInGrid[id].transform.parent.gameObject.SetActive(true);
			}
			id++;
		}
	}
	void ShowAd()
	{
		Debug.Log("Interstitial");
		AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
	}
	public void OnCharacterSelection(GameObject character)
	{
		itemToUnlock=Singleton<GameManager>.Instance.gameSelectionDictionary[character.name];
		if(!Singleton<GameManager>.Instance.gameSelectionDictionary[character.name].isLocked)
		{
			// The tapped object's name is both the dictionary key and the game number, used to
			// index part and SwitchPanel's cases.
			int selectedGameNumber=int.Parse(character.name);
			Singleton<GameManager>.Instance.selectedGame=selectedGameNumber;
			part[selectedGameNumber].emit=true;
			Invoke("SwitchPanel",1.5f);
			
			Singleton<SoundManager>.Instance.PlayLevelCompleteSound();
		}
		else
		{
			Singleton<InAppPurchases>.Instance.itemToUnlock=itemToUnlock;
			// The display name and texture come from the grandchild at child 1 → child 0, whose
			// name must also be a dictionary key.
			Singleton<InAppPurchases>.Instance.itemToUnlockText=Singleton<GameManager>.Instance.gameSelectionDictionary[character.transform.GetChild(1).transform.GetChild(0).name].itemName;
			Debug.Log(character.GetComponent<UITexture>().mainTexture.name);
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture=character.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<UITexture>().mainTexture;
			
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	public void SwitchPanel()
	{
		// Values 0 to 3 map to the four game panels; any other value pushes nothing.
		if(Singleton<GameManager>.Instance.selectedGame==0)
		{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.GroceryShopping);
		}
		else if(Singleton<GameManager>.Instance.selectedGame==1)
		{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SortingItems);
		}
		else if(Singleton<GameManager>.Instance.selectedGame==2)
		{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.priceDetectionScreen);
		}
		else if(Singleton<GameManager>.Instance.selectedGame==3)
		{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CandyCollecting);
		}
	}
	 void UpdateUIChanges()
	{
		// Refreshes the grid's locked and unlocked state through InitializeGameArray.
		InitializeGameArray();
	}
}
