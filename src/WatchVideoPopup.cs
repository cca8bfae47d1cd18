using UnityEngine;

/// <summary>
/// Opened for a locked game. Watching the rewarded video unlocks InAppPurchases.itemToUnlock,
/// closes this popup and shows CongratzPopup.
/// </summary>
public class WatchVideoPopup : BasePanel
{
	public void OnCloseButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
	}

	public void OnWatchVideoClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		AdvertisementManager.Instance.ShowRewardedVideo(OnVideoWatched);
	}

	void OnVideoWatched()
	{
		Singleton<InAppPurchases>.Instance.itemToUnlock.isLocked = false;
		GameNavigationController.Instance.PopMenu();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CongratzPopup);
	}
}
