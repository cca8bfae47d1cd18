/*
 * Holds game state kept across scene loads: the player, current selections, pause flags and the
 * game-selection catalogue from DataProvider. Pausing works through Time.timeScale, and the
 * more-apps screen goes through Chartboost.
 */
using UnityEngine;
using System.Collections.Generic;
using ChartboostSDK;

public class GameManager : Singleton<GameManager>
{
	public Player player;

	public int selectedGame; // selected item in the game selection
	public int SelectedcheckListNumber; // selected maincourse check list item
	public int sceneNumber;
	public bool onUnlockCharacterClicked;
	public Dictionary<string, BaseItem> gameSelectionDictionary; 

	public bool isPaused;
	public bool isSoundPaused;

	public GameManager()
	{
	}

	public void PauseGame()
	{
		isPaused = true;
		// Zero timeScale halts time-scaled updates until UnPauseGame sets it back to 1.
		Time.timeScale = 0;
	}

	public void UnPauseGame()
	{
		isPaused = false;
		Time.timeScale = 1;
	}



	void Awake () {
		// A second tagged GameManager destroys itself so only the first survives scene loads;
		// Destroy is deferred, so the rest of Awake still runs on the duplicate.
		if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1) {
			Destroy (gameObject);
		} else {
			DontDestroyOnLoad (gameObject);	
		}

		Singleton<GameManager>.Instance.isSoundPaused = false;

		gameSelectionDictionary = DataProvider.GetSelectionGamesDictionary ();

	}
	

	public void OnDestroy ()
	{
		// Only set when no tagged GameManager remains.
		if (GameObject.FindGameObjectsWithTag ("GameManager").Length < 1) {
			applicationIsQuitting = true;
		}
	}

	public void ShowMoreApps(){
		if (Chartboost.hasMoreApps (CBLocation.Default))
			Chartboost.showMoreApps (CBLocation.Default);
	}
}
