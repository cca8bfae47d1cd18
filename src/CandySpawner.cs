using UnityEngine;

/// <summary>
/// The candy game's spawning: a candy with a random candy texture comes out every second under
/// this object, until a candy fills the bar and sends EndSpawningCandies up to it.
/// </summary>
public class CandySpawner : MonoBehaviour
{
	public GameObject candy;
	public Texture[] candyTextures;
	public GameObject prog;
	public GameObject nextButton;

	void Start()
	{
		InvokeRepeating("SpawnCandy", 1, 1);
	}

	void SpawnCandy()
	{
		GameObject newCandy = Instantiate(candy);
		newCandy.transform.parent = transform;
		newCandy.GetComponent<UITexture>().mainTexture = candyTextures[Random.Range(0, candyTextures.Length)];
		newCandy.GetComponent<Candy>().prog = prog;
		newCandy.SetActive(true);
	}

	void EndSpawningCandies()
	{
		CancelInvoke("SpawnCandy");
		nextButton.SetActive(true);
	}

	public void NextButton()
	{
		Singleton<GameManager>.Instance.sceneNumber = 4;
		AdvertisementManager.Instance.firstSessionPlayed = true;
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}
}
