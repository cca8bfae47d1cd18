/*
 * Drives the main menu: sound toggling, pushing the privacy, daily bonus, store and rate panels,
 * and a timed intro sequence before the selection scene. Play starts a chain of Invoke calls. The
 * logo moves after 1 s, the doors open 0.5 s later, and the camera zooms and moves 1 s after that.
 * The selection panel is pushed another 1 s later, 3.5 s after the tap.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{
	public GameObject musicOn,musicOff;
	public ParticleEmitter playbuttonParticle;
	public TweenPosition leftDoor;
	public TweenPosition rightDoor;
	public TweenPosition logo;
	public GameObject cam1;
	void Start()
	{
		AdvertisementManager.Instance.HideBannerAd();
		// Scene number 0 selects the first TweenPosition on the selection grid when that screen
		// starts.
		Singleton<GameManager>.Instance.sceneNumber=0;
		GoogleAnalytics.LogScreenView("MainMenu");
	}

	public void OnClickPrivacyPolicy()
	{ 
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	}

	public void OnClickPlay()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		playbuttonParticle.emit=true;
		Invoke("MoveLogo",1);
	}

	public void OnClickDailyBonus()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DailyBonus);
	}
	public void StoreButton()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
	}
	void MoveLogo()
	{
		logo.PlayForward();
		Invoke ("OpenTheDoor",0.5f);
	}
	void OpenTheDoor()
	{
		leftDoor.PlayForward();
		rightDoor.PlayForward();
		Invoke ("MoveCam",1f);
	}
	void MoveCam()
	{
		// The camera object must carry both a TweenOrthoSize and a TweenPosition.
		cam1.gameObject.GetComponent<TweenOrthoSize>().PlayForward();
		cam1.gameObject.GetComponent<TweenPosition>().PlayForward();
		Invoke ("JumpToOtherPanel",1f);
	}
	void JumpToOtherPanel()
	{
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
	}
	public void OnClickMoreGames()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<GameManager>.Instance.ShowMoreApps();
	}

	public void OnClickFeedBack()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUs);
	}
	public void SoundOnBtnCallBack()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		// Only an exact volume of 0 counts as muted, so any other volume is treated as on and gets
		// muted.
		if(AudioListener.volume==0)
		{
			AudioListener.volume=1;
			musicOff.SetActive(false);
			musicOn.SetActive(true);

		}
		else
		{
			AudioListener.volume=0;
			musicOff.SetActive(true);
			musicOn.SetActive(false);
		}
	}
}
