/*
 * Plays the game headlessly under xUnit by feeding named commands and "wait" steps to Program.Do,
 * then checks the panel stack, object positions, the Debug log and saved preferences. The
 * constructor calls Scene.Build for every test, and the small helpers wrap name lookups, log
 * checks, position checks and the walk from the menu into a game. All tests share the static Debug
 * log, scene objects and PlayerPrefs, so parallel runs are turned off for the whole assembly. The
 * wait lengths follow the game's tween and timer durations, so commands must keep their order and
 * timings.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game offers, played through the start's scene and commands, then
// the rules.
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts from a freshly built scene
	/// after 0.1 s of engine time for start-up code.
	/// </summary>
	public GameTests()
	{
		Scene.Build();
		Engine.Run(0.1f);
	}

	/// <summary>
	/// Commands run in order; an exception thrown by one stops the rest and fails the test.
	/// </summary>
	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Do(line);
	}

	/// <summary>
	/// The predicate accepts every candidate; tests that need an active match, like the sorting
	/// test, call Program.Find with their own filter.
	/// </summary>
	static GameObject Find(string name) => Program.Find(name, g => true);

	/// <summary>
	/// Needs an exact match anywhere in the log, so a line logged by an earlier step of the same
	/// test also counts.
	/// </summary>
	static bool Logged(string line) => Debug.lines.Contains(line);

	static void At(float x, float y, GameObject g)
	{
		// The precision argument rounds both values to two decimal places before comparing.
		Assert.Equal(x, g.transform.position.x, 2);
		Assert.Equal(y, g.transform.position.y, 2);
	}

	/// <summary>
	/// The game's first child being active counts as locked.
	/// </summary>
	static bool Locked(string game) => Find(game).transform.GetChild(0).gameObject.activeSelf;

	// From the main menu to a game, through its lock: a locked game is unlocked by its video first.
	static void Open(string game)
	{
		// Four seconds covers the door animation: the selection screen appears between 3 and 3.6
		// s.
		Do("OnClickPlay", "wait 4");
		if (Locked(game))
			Do("OnCharacterSelection " + game, "OnWatchVideoClicked", "wait 6.1");
		// 1.6 s is just past the switch into the game, which happens between 1.4 and 1.6 s.
		Do("OnCharacterSelection " + game, "wait 1.6");
	}

	[Fact]
	public void StartOpensTheMenuAndKeepsOneGameManager()
	{
		Assert.Equal("[MainMenu]", Program.Panels());
		Assert.True(Logged("Ad: banner hidden") && Logged("Analytics: screen MainMenu"));
		// A second object with the same tag and component; after one short run it is gone, and a
		// destroyed UnityEngine.Object compares equal to null.
		GameObject duplicate = new GameObject("GameManager") { tag = "GameManager" };
		duplicate.AddComponent<GameManager>();
		Engine.Run(0.02f);
		Assert.True(duplicate == null);
		Assert.Single(GameObject.FindGameObjectsWithTag("GameManager"));
		Assert.Equal(4, Singleton<GameManager>.Instance.gameSelectionDictionary.Count);
	}

	[Fact]
	public void PlayOpensTheDoorsThenTheSelectionScreen()
	{
		// After 3 s the logo and doors are at their end positions, the camera zoom is still
		// partway, and the panel has not yet changed.
		Do("OnClickPlay", "wait 3");
		Assert.True(Logged("Particles: PlayParticles"));
		At(0, 500, Find("Logo"));
		At(-768, 0, Find("LeftDoor"));
		At(768, 0, Find("RightDoor"));
		Assert.InRange(Find("MenuCamera").GetComponent<Camera>().orthographicSize, 0.5f, 0.99f);
		Assert.Equal("[MainMenu]", Program.Panels());
		Do("wait 0.6");
		Assert.Equal("[SelectionScene]", Program.Panels());
	}

	[Fact]
	public void SoundButtonMutesAndUnmutes()
	{
		Do("SoundOnBtnCallBack");
		// The tuple compares the volume and both icons in one assertion, in both directions of the
		// toggle.
		Assert.Equal((0f, true, false), (AudioListener.volume, Find("MusicOff").activeSelf, Find("MusicOn").activeSelf));
		Do("SoundOnBtnCallBack");
		Assert.Equal((1f, false, true), (AudioListener.volume, Find("MusicOff").activeSelf, Find("MusicOn").activeSelf));
	}

	[Fact]
	public void PopupsOpenOverTheMenuAndClose()
	{
		Do("OnClickPrivacyPolicy");
		Assert.Equal("[MainMenu > PrivacyPolicy]", Program.Panels());
		Do("OnOkButtonClicked", "OnClickDailyBonus");
		Assert.Equal("[MainMenu > DailyBonus]", Program.Panels());
		Do("OnCloseButtonClicked", "wait 0.1");
		Assert.Equal("[MainMenu]", Program.Panels());
		// Closing popups must not log the menu screen event a second time.
		Assert.Single(Debug.lines, "Analytics: screen MainMenu");
		Do("StoreButton");
		Assert.Equal("[Store]", Program.Panels());
	}

	[Fact]
	public void MoreGamesShowsChartboostsApps()
	{
		Do("OnClickMoreGames");
		Assert.True(Logged("Chartboost: more apps shown at Default"));
	}

	[Fact]
	public void RateUsFillsStarsAndOpensTheStoreOrAnEmail()
	{
		// Clicking star 4 fills the first four stars in child order.
		Do("OnClickFeedBack", "wait 0.1", "btnStarClicked 4");
		Assert.Equal("FullStar FullStar FullStar FullStar EmptyStar",
			string.Join(" ", Find("Stars").transform.Cast<Transform>().Select(s => s.GetComponent<UITexture>().mainTexture.name)));
		// Four stars rate through the store link; two stars, next, send an email instead.
		Do("btnRate");
		Assert.Equal("[MainMenu]", Program.Panels());
		Assert.True(Logged("Open URL: market://details?id=com.studio.kidsshopping"));
		Do("OnClickFeedBack", "wait 0.1", "btnStarClicked 2", "btnRate");
		Assert.Equal("Open URL: mailto:feedback@studio.example?subject=Deficiencies%20in%20Kids%20Shopping"
			+ "&body=Hello!%20Following%20is%20what%20I%20think%20can%20improve%20the%20game%20Kids%20Shopping%0A", Debug.lines.Last());
		Do("OnClickFeedBack", "btnNotNow");
		Assert.Equal("[MainMenu]", Program.Panels());
		Assert.True(Logged("Analytics: event Feedback, Not Now, Button Clicked, 0"));
	}

	[Fact]
	public void SelectionScreenShowsLocksAndOpensAnUnlockedGame()
	{
		Do("OnClickPlay", "wait 7");
		Assert.True(Logged("Ad: banner shown"));
		Assert.False(Logged("Ad: interstitial MAINMENU"));
		// Games 1 and 3 start locked, and 0 and 2 start open.
		Assert.Equal(new[] { false, true, false, true }, new[] { "0", "1", "2", "3" }.Select(Locked));
		Do("OnCharacterSelection 0");
		Assert.True(Logged("Particles: GameParticles0") && Logged("Sound: LevelComplete"));
		Do("wait 1.4");
		Assert.Equal("[SelectionScene]", Program.Panels());
		Do("wait 0.2");
		Assert.Equal("[GroceryShopping]", Program.Panels());
	}

	[Fact]
	public void WatchingTheVideoUnlocksAGameAndCongratulates()
	{
		Do("OnClickPlay", "wait 4", "OnCharacterSelection 1");
		Assert.Equal("[SelectionScene > WatchVideoPopUp]", Program.Panels());
		// Closing the popup and picking the game again shows the same popup, and watching the
		// video unlocks the game at once.
		Do("OnCloseButtonClicked", "OnCharacterSelection 1", "OnWatchVideoClicked", "wait 0.1");
		Assert.Equal("[SelectionScene > CongratzPopup]", Program.Panels());
		// The default "True" makes a missing key fail the check, so the key must have been written
		// as "False".
		Assert.Equal("False", PlayerPrefs.GetString("1_ItemSorting", "True"));
		Assert.False(Locked("1"));
		Assert.True(Locked("3"));
		UITexture image = Find("Image").GetComponent<UITexture>();
		Assert.Equal(("ItemSorting", "ItemSorting", 290, 150), (Find("ImageName").GetComponent<UILabel>().text, image.mainTexture.name, image.width, image.height));
		Do("wait 5.2");
		// At 5.3 s the popup is mid-fade; it is gone by 6.1 s.
		Assert.InRange(Find("CongratzPopup(Clone)").GetComponent<TweenAlpha>().value, 0.01f, 0.99f);
		Do("wait 0.8");
		Assert.Equal("[SelectionScene]", Program.Panels());
	}

	[Fact]
	public void GroceryShoppingPutsListedItemsInTheCart()
	{
		Open("0");
		// Only one of the two checklists is active, and it decides the gesture and the items to
		// click.
		int list = Find("CheckList0").activeSelf ? 0 : 1;
		Assert.True(Find("Gesture" + list).activeSelf);
		string[] listed = Find("CheckList" + list).transform.Cast<Transform>().Select(t => t.name).ToArray();
		// Clicking an item that is not on the active list throws.
		Assert.Throws<ArgumentException>(() => Do("OnClickItem " + (list == 0 ? "Carrot" : "Milk")));
		// Six of the seven listed items; the next button must stay hidden until the seventh.
		foreach (string item in listed.Take(6))
			Do("OnClickItem " + item);
		Do("wait 0.8");
		Transform[] inCart = Find("Cart").transform.Cast<Transform>().Where(t => t.name == listed[0]).ToArray();
		// After 0.8 s the clicked copy sits on the cart child with the same name.
		At(inCart[0].position.x, inCart[0].position.y, inCart[1].gameObject);
		Assert.True(Find("CheckList" + list).transform.GetChild(0).GetChild(0).gameObject.activeSelf);
		Assert.False(Find("NextButton").activeSelf);
		Do("OnClickItem " + listed[6]);
		Assert.True(Find("NextButton").activeSelf);
		Do("NextButton", "wait 1.1");
		Assert.Equal("[SelectionScene]", Program.Panels());
		// Back on the selection screen the grid is scrolled to x = -300.
		At(-300, 0, Find("Grid"));
		Do("wait 2");
		Assert.True(Logged("Ad: interstitial MAINMENU"));
	}

	[Fact]
	public void SortingItemsCountsRightDropsDownToTheEnd()
	{
		Open("1");
		Assert.Equal("[SortingItems]", Program.Panels());
		Assert.Equal("3", Find("ItemNumber").GetComponent<UILabel>().text);
		// Moving the item's parent and releasing it over no bag sends the item back to (0, -300)
		// within 0.3 s.
		Program.Find("Item", g => g.activeInHierarchy).transform.parent.position = new Vector3(100, 100);
		Do("OnParentPressed", "OnParentRelease", "wait 0.3");
		At(0, -300, Program.Find("Item", g => g.activeInHierarchy));
		Do("wait 0.3");
		string[] bags = { "TopLeftBag", "TopRightBag", "BottomLeftBag", "BottomRightBag" };
		Func<bool, string> bag = matching => bags.FirstOrDefault(b => matching == (Find(b).transform.GetChild(0).GetComponent<UITexture>().mainTexture.name
			== Program.Find("Item", g => g.activeInHierarchy).GetComponent<UITexture>().mainTexture.name));
		string wrong = bag(false);
		// A wrong bag parks the item at that bag's fourth child and leaves the count at 3.
		Do("OnParentPressed", "touch Item " + wrong, "OnParentRelease", "wait 1.3");
		At(Find(wrong).transform.GetChild(3).position.x, Find(wrong).transform.GetChild(3).position.y, Program.Find("Item", g => g.activeInHierarchy));
		Assert.Equal("3", Find("ItemNumber").GetComponent<UILabel>().text);
		Do("wait 0.5");
		// The count only goes down on a matching drop, so left is decremented only there.
		for (int left = 3; left > 0;)
		{
			// A bag's new picture is drawn at random, so an item may have no bag: it goes to the garbage.
			if (bag(true) == null)
			{
				Do("OnParentPressed", "touch Item " + bag(false), "OnParentRelease", "wait 1.8");
				continue;
			}
			Do("OnParentPressed", "touch Item " + bag(true), "OnParentRelease", "wait 2.1");
			// The pre-decrement gives the expected label, 2, 1, then 0; the next button shows only
			// at 0.
			Assert.Equal((--left).ToString(), Find("ItemNumber").GetComponent<UILabel>().text);
			Assert.True(Logged("Particles: SortingParticles"));
			Assert.Equal(left == 0, Find("NextButton").activeSelf);
		}
		Do("NextButton", "wait 0.1");
		Assert.Equal("[SelectionScene]", Program.Panels());
		// Finishing game 1 leaves sceneNumber at 2, game 2 at 3 and game 3 at 4.
		Assert.Equal(2, Singleton<GameManager>.Instance.sceneNumber);
	}

	[Fact]
	public void PriceDetectionScansEightPricesThenPaysOut()
	{
		Open("2");
		// The rest position is read before any scan moves the tool.
		Vector3 rest = Find("Tool").transform.position;
		Do("wait 1.5");
		for (int i = 0; i < 8; i++)
		{
			// The tool is placed back at (50, 50) before each press so every scan starts the same
			// way.
			Find("Tool").transform.position = new Vector3(50, 50);
			Do("OnParentPressed", "touch Scanner Tag" + i, "wait 0.3");
			Assert.Equal("Upper", Find("Tag" + i).transform.parent.name);
			if (i == 0)
				Assert.InRange(Find("Progress").GetComponent<UIProgressBar>().value, 0.12f, 0.14f);
			Do("OnParentReleased", "wait 2");
		}
		// Exactly one beep for each of the eight tags.
		Assert.Equal(8, Debug.lines.Count(l => l == "Sound: Beep"));
		At(0, -150, Find("Tag7"));
		Assert.False(Find("ProgressBar").activeSelf);
		At(rest.x, rest.y, Find("Tool"));
		// After the last scan the tool is back at rest with dragging and its collider both off.
		Assert.False(Find("Tool").GetComponent<UIDragObject>().enabled || Find("Tool").GetComponent<BoxCollider>().enabled);
		Assert.True(Find("Slip").activeSelf);
		Do("SlipClick", "wait 1.3");
		Assert.True(Find("Money").activeSelf && Find("NextButton").activeSelf);
		Do("NextButton", "wait 0.1");
		Assert.Equal("[SelectionScene]", Program.Panels());
		Assert.Equal(3, Singleton<GameManager>.Instance.sceneNumber);
	}

	[Fact]
	public void CandyCollectionFillsTheBarFromMatchingCandies()
	{
		Open("3");
		UIProgressBar bar = Find("Progress").GetComponent<UIProgressBar>();
		// At most 30 rounds, stopping early once the next button shows.
		for (int i = 0; i < 30 && !Find("NextButton").activeSelf; i++)
		{
			Do("wait 1");
			// The newest candy is the spawner's last child.
			GameObject candy = Find("CandySpawner").transform.Cast<Transform>().Last().gameObject;
			string jar = candy.GetComponent<UITexture>().mainTexture.name;
			// Touching the other jar first must not count; the matching jar is touched next.
			Engine.Touch(candy, Find(jar == "Red" ? "Blue" : "Red"));
			Engine.Touch(candy, Find(jar));
			if (i == 0)
			{
				Do("wait 0.5");
				Engine.Touch(candy, Find(jar));
				Do("wait 0.5");
				// After the first candy and a repeat touch the bar sits between 0.05 and 0.06.
				Assert.InRange(bar.value, 0.05f, 0.06f);
			}
		}
		Assert.False(Find("ProgressBar").activeSelf);
		Do("wait 10");
		// Ten seconds after the bar is done, one candy is left under the spawner.
		Assert.Single(Find("CandySpawner").transform.Cast<Transform>());
		Do("NextButton", "wait 0.1");
		Assert.Equal("[SelectionScene]", Program.Panels());
		Assert.Equal(4, Singleton<GameManager>.Instance.sceneNumber);
	}

	[Fact]
	public void StoreCongratulationsFadeAndClose()
	{
		// The popup is pushed directly, so the fade runs from the main menu and ends between 5.5
		// and 6.1 s.
		Do("PushPanel StoreCongratzPopup", "wait 5.5");
		Assert.InRange(Find("StoreCongratzPopup(Clone)").GetComponent<TweenAlpha>().value, 0.01f, 0.99f);
		Do("wait 0.6");
		Assert.Equal("[MainMenu]", Program.Panels());
	}

	[Fact]
	public void PauseHoldsTimedSteps()
	{
		// While paused, 5 s passes with no progress; after unpausing, 3.6 s reaches the selection
		// screen, as it would unpaused.
		Do("OnClickPlay", "PauseGame", "wait 5");
		Assert.Equal("[MainMenu]", Program.Panels());
		Do("UnPauseGame", "wait 3.6");
		Assert.Equal("[SelectionScene]", Program.Panels());
	}

	[Fact]
	public void ViewportCameraFollowsItsCorners()
	{
		Camera camera = Find("Viewport Camera").GetComponent<Camera>();
		Assert.True(camera.rect == new Rect(0.3125f, 0.25f, 0.375f, 0.5f));
		Assert.Equal(0.5f, camera.orthographicSize);
		// Turning off one corner object turns the camera off within one short run.
		Find("TopLeft").SetActive(false);
		Engine.Run(0.02f);
		Assert.False(camera.enabled);
	}

	[Fact]
	public void EachGameShowsAnAdTenSecondsIn()
	{
		foreach (string game in new[] { "0", "1", "2", "3" })
		{
			// Rebuilding the scene for each game starts its ad timer fresh: the ad must fire after
			// 10 s, not at 9.8 s.
			Scene.Build();
			Engine.Run(0.1f);
			Open(game);
			Do("wait 9.8");
			Assert.False(Logged("Ad: interstitial GAMEOVER"));
			Do("wait 0.2");
			Assert.True(Logged("Ad: interstitial GAMEOVER"));
		}
	}

	[Fact]
	public void IsLockedReadsAMissingKeyAsLockedAndNeverRelocks()
	{
		// A key that was never saved reads as locked.
		Assert.True(new BaseItem { id = "9", itemName = "Test" }.isLocked);
		new BaseItem("9", "Test", BaseItem.CurrencyType.Default, 0, true).isLocked = false;
		// Passing true to the constructor does not lock the item again once it has been unlocked.
		Assert.False(new BaseItem("9", "Test", BaseItem.CurrencyType.Default, 0, true).isLocked);
	}

	[Fact]
	public void CongratsPictureCapsATallSideAndLeavesASmallOne()
	{
		// 300x580 is halved to 150x290 so the tall side is capped at 290; 200x100 is shown at its
		// own size.
		foreach ((int width, int height, int shownWidth, int shownHeight) in new[] { (300, 580, 150, 290), (200, 100, 200, 100) })
		{
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = new Texture { width = width, height = height };
			Do("PushPanel CongratzPopup", "wait 0.1");
			UITexture image = Find("Image").GetComponent<UITexture>();
			Assert.Equal((shownWidth, shownHeight), (image.width, image.height));
			// The popup is closed so the next case pushes a fresh one.
			Do("PopMenu");
		}
	}
}
