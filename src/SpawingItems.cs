using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sorting game's pool. An item comes out whenever none is out; SortingScreenItem puts each
/// item back in the pool once it has landed. ItemLimit counts the right drops still to make.
/// </summary>
public class SpawingItems : Singleton<SpawingItems>
{
	public List<GameObject> leftItemsToSpawn = new List<GameObject>();
	public int ItemLimit;
	public UILabel itemNumberLAbel;
	public GameObject particle;
	public bool SortingItemEnding;
	public GameObject nextButton;
	int itemCount;

	void Start()
	{
		itemCount = leftItemsToSpawn.Count;
		itemNumberLAbel.text = ItemLimit.ToString();
	}

	void Update()
	{
		if (!SortingItemEnding && leftItemsToSpawn.Count == itemCount)
		{
			GameObject item = leftItemsToSpawn[Random.Range(0, itemCount)];
			leftItemsToSpawn.Remove(item);
			item.SetActive(true);
			// The second TweenPosition brings the item in; TweenPosition.Begin moves it with the first.
			item.GetComponents<TweenPosition>()[1].ResetToBeginning();
			item.GetComponents<TweenPosition>()[1].PlayForward();
		}
	}

	public void EnableNextButton()
	{
		nextButton.SetActive(true);
	}

	public void NextButton()
	{
		Singleton<GameManager>.Instance.sceneNumber = 2;
		AdvertisementManager.Instance.firstSessionPlayed = true;
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}
}
