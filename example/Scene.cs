// What the game's Unity scene would hold, built in code: the managers, the cameras and one panel
// prefab per GameState, kept under an inactive holder as prefabs are kept out of play. The art is
// blank placeholder textures, named as the game's code matches them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameState = GameNavigationController.GameState;

public static class Scene
{
	static GameObject prefabs;
	static GameNavigationController navigation;

	public static void Build()
	{
		Engine.Reset();
		GameObject manager = Make("GameManager", null);
		manager.tag = "GameManager";
		manager.AddComponent<GameManager>();
		Make("Main Camera", null).AddComponent<Camera>().gameObject.tag = "MainCamera";
		GameObject viewport = Make("Viewport Camera", null);
		viewport.AddComponent<Camera>();
		viewport.AddComponent<UIViewport>().topLeft = Make("TopLeft", null, -0.5f, 0.5f).transform;
		viewport.GetComponent<UIViewport>().bottomRight = Make("BottomRight", null, 0.5f, -0.5f).transform;
		GameObject speaker = Make("SoundManager", null);
		speaker.AddComponent<AudioSource>();
		SoundManager sound = speaker.AddComponent<SoundManager>();
		sound.buttonSound = new AudioClip { name = "Button" };
		sound.buttonClickSound = new AudioClip { name = "ButtonClick" };
		sound.levelCompleteSound = new AudioClip { name = "LevelComplete" };
		sound.beepSound = new AudioClip { name = "Beep" };
		prefabs = Make("Prefabs", null);
		prefabs.SetActive(false);
		navigation = Make("GameNavigationController", null).AddComponent<GameNavigationController>();
		navigation.panels = new BasePanel[Enum.GetValues<GameState>().Length];

		MainMenuPanel menu = Panel<MainMenuPanel>(GameState.MainMenu);
		menu.musicOn = Make("MusicOn", menu);
		menu.musicOff = Make("MusicOff", menu);
		menu.musicOff.SetActive(false);
		menu.playbuttonParticle = Make("PlayParticles", menu).AddComponent<ParticleEmitter>();
		menu.logo = Move(Make("Logo", menu, 0, 200), 0, 500);
		menu.leftDoor = Move(Make("LeftDoor", menu, -256, 0), -768, 0);
		menu.rightDoor = Move(Make("RightDoor", menu, 256, 0), 768, 0);
		menu.cam1 = Make("MenuCamera", menu);
		menu.cam1.AddComponent<Camera>();
		Tween<TweenOrthoSize>(menu.cam1).to = 0.5f;
		Move(menu.cam1, 0, 100);

		SelectionScreenPanel selection = Panel<SelectionScreenPanel>(GameState.SelectionScene);
		selection.grid = Make("Grid", selection);
		for (int i = 0; i < 5; i++)
			Move(selection.grid, -300 * i, 0); // one per sceneNumber
		Texture[] pictures = { Art("Grocery", 200, 100), Art("ItemSorting", 580, 300), Art("PriceDetection", 200, 100), Art("CandyCollection", 300, 580) };
		selection.gameInGrid = new GameObject[4];
		selection.part = new ParticleEmitter[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject game = selection.gameInGrid[i] = Picture(i.ToString(), selection.grid, 300 * i, 0, Art("Game" + i), true);
			Make("Lock", game);
			Picture(i.ToString(), Make("Picture", game), 0, 0, pictures[i], false);
			selection.part[i] = Make("GameParticles" + i, selection).AddComponent<ParticleEmitter>();
		}

		Panel<PrivacyPolicyPanel>(GameState.PrivacyPolicy).isPopup = true;
		Panel<DailyBonusPopup>(GameState.DailyBonus).isPopup = true;
		Panel<BasePanel>(GameState.Store);
		Panel<WatchVideoPopup>(GameState.WatchVideoPopUp).isPopup = true;
		Panel<StoreCongratzPopup>(GameState.StoreCongratzPopup).isPopup = true;
		Tween<TweenAlpha>(navigation.panels[(int)GameState.StoreCongratzPopup].gameObject).to = 0;
		CongratzPopup congratz = Panel<CongratzPopup>(GameState.CongratzPopup);
		congratz.isPopup = true;
		congratz.imageHolder = Picture("Image", congratz, 0, 0, null, false).GetComponent<UITexture>();
		congratz.imageName = Make("ImageName", congratz, 0, -200).AddComponent<UILabel>();
		Tween<TweenAlpha>(congratz.gameObject).to = 0;

		RateScript rate = Panel<RateScript>(GameState.RateUs);
		rate.isPopup = true;
		rate.emptyStar = Art("EmptyStar");
		rate.fullStar = Art("FullStar");
		rate.starsRoot = Make("Stars", rate);
		for (int i = 1; i <= 5; i++)
			Picture(i.ToString(), rate.starsRoot, 60 * i, 0, rate.emptyStar, true);

		GroceryShopping grocery = Panel<GroceryShopping>(GameState.GroceryShopping);
		string[] food = { "Milk", "Bread", "Eggs", "Apple", "Cheese", "Juice", "Rice", "Fish", "Carrot" };
		GameObject shelf = Make("Shelf", grocery, 0, 200);
		grocery.cart = Make("Cart", grocery, 0, -300);
		for (int i = 0; i < food.Length; i++)
		{
			grocery.shelfItems.Add(Picture(food[i], shelf, 100 * i - 400, 0, Art(food[i]), false));
			grocery.placementItems.Add(Make(food[i], grocery.cart, 50 * i - 200, 0));
		}
		grocery.checkLists = new GameObject[2];
		grocery.gestures = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			grocery.checkLists[i] = Make("CheckList" + i, grocery, 400, 0);
			grocery.checkLists[i].SetActive(false);
			foreach (string item in food.Skip(2 * i).Take(7))
			{
				GameObject entry = Make(item, grocery.checkLists[i]);
				Make("Tick", entry).SetActive(false);
				Tween<TweenScale>(entry);
			}
			grocery.gestures[i] = Make("Gesture" + i, grocery);
			grocery.gestures[i].SetActive(false);
		}
		grocery.shinePArticle = Make("ItemShine", grocery).AddComponent<ParticleEmitter>().transform;
		grocery.shinePArticle.gameObject.AddComponent<EmitShineParticleForGrocery>();
		grocery.nextButton = Shine(grocery);

		SortingItems sorting = Panel<SortingItems>(GameState.SortingItems);
		SpawingItems spawning = Make("Spawner", sorting).AddComponent<SpawingItems>();
		spawning.ItemLimit = 3;
		spawning.itemNumberLAbel = Make("ItemNumber", sorting).AddComponent<UILabel>();
		spawning.particle = Make("SortingParticles", sorting);
		spawning.particle.AddComponent<ParticleEmitter>();
		spawning.particle.AddComponent<EmitParticleForSorting>();
		spawning.nextButton = Make("NextButton", sorting);
		spawning.nextButton.SetActive(false);
		List<Texture> clothes = new[] { "Shirt", "Shoe", "Hat", "Sock" }.Select(c => Art(c)).ToList();
		string[] bags = { "TopLeftBag", "TopRightBag", "BottomLeftBag", "BottomRightBag" };
		for (int i = 0; i < 4; i++)
		{
			GameObject bag = Picture(bags[i], sorting, i % 2 == 0 ? -300 : 300, i < 2 ? 200 : 0, Art("Bag"), true);
			bag.tag = bags[i];
			Tween<TweenScale>(bag);
			Tween<TweenScale>(bag);
			Move(bag, bag.transform.localPosition.x, bag.transform.localPosition.y + 40);
			Picture("Picture", bag, 0, 0, clothes[i], false);
			Make("Landing", bag, 0, 60);
			Make("Inside", bag, 0, 0);
			Make("Garbage", bag, 0, -400 - bag.transform.localPosition.y);
		}
		GameObject gesture = Make("Gesture", sorting);
		GameObject items = Make("Items", sorting);
		GameObject bottom = Make("Bottom", sorting, 0, -300);
		foreach (Texture c in clothes)
		{
			GameObject holder = Make(c.name, items, 0, -300);
			holder.AddComponent<UIWidget>();
			holder.AddComponent<BoxCollider>();
			holder.AddComponent<UIDragObject>();
			Move(holder, 0, -300);
			Move(holder, 0, -300).from = new Vector3(0, -600);
			Tween<TweenScale>(holder).to = new Vector3(1.2f, 1.2f, 1);
			holder.SetActive(false);
			SortingScreenItem item = Picture("Item", holder, 0, 0, c, true).AddComponent<SortingScreenItem>();
			item.guesture = gesture;
			item.bagItem = clothes;
			item.Bottom = bottom;
			item.leftItemsContainer = items;
			spawning.leftItemsToSpawn.Add(holder);
		}

		PriceDetectionPanel price = Panel<PriceDetectionPanel>(GameState.priceDetectionScreen);
		price.grid1 = Make("Grid", price);
		price.gridITems = new UITexture[9];
		for (int i = 0; i < 9; i++)
		{
			Move(price.grid1, -200 * i, 0).from = new Vector3(200 - 200 * i, 0);
			price.gridITems[i] = Picture("Tag" + i, price.grid1, 200 * i, 0, null, false).GetComponent<UITexture>();
			price.gridITems[i].gameObject.tag = i < 8 ? i + "priceItem" : "Untagged";
			price.gridITemsTextures.Add(Art(i.ToString()));
			price.objYpos.Add(new Vector2(0, -10 * i));
		}
		GameObject tool = Make("Tool", price, 0, -300);
		tool.AddComponent<BoxCollider>();
		tool.AddComponent<UIDragObject>();
		PriceDetector scanner = Make("Scanner", tool).AddComponent<PriceDetector>();
		scanner.gameObject.SetActive(false);
		tool.AddComponent<ToolController>().priceDetector = scanner;
		scanner.guesture = Make("Gesture", price);
		scanner.upperPosition = Make("Upper", price, 0, 250);
		scanner.lowerPosition = Make("Lower", price, 0, -150);
		GameObject bar = Make("ProgressBar", price, 0, 350);
		bar.SetActive(false);
		scanner.prog = Make("Progress", bar);
		scanner.prog.AddComponent<UIProgressBar>();
		price.slip = Picture("Slip", price, 0, -450, Art("Slip"), false);
		Make("SlipHint", price.slip);
		price.slip.SetActive(false);
		price.slipUPPlacement = Make("SlipUp", price, 0, -100);
		price.slipDownPlacement = Make("SlipDown", price, 0, -350);
		price.money = Make("Money", price);
		price.money.SetActive(false);
		price.nextButton = Shine(price);

		CandyCollectionPanel candies = Panel<CandyCollectionPanel>(GameState.CandyCollecting);
		CandySpawner spawner = Make("CandySpawner", candies, 0, 300).AddComponent<CandySpawner>();
		spawner.candyTextures = new[] { Art("Red"), Art("Green"), Art("Blue") };
		for (int i = 0; i < 3; i++)
			Make(spawner.candyTextures[i].name, candies, 300 * i - 300, -300).AddComponent<BoxCollider>(); // the jars
		spawner.prog = Make("Progress", Make("ProgressBar", candies, 0, 350));
		spawner.prog.AddComponent<UIProgressBar>();
		spawner.candy = Picture("Candy", spawner, 0, 0, null, true);
		spawner.candy.AddComponent<Candy>();
		spawner.candy.SetActive(false);
		spawner.nextButton = Make("NextButton", candies);
		spawner.nextButton.SetActive(false);
	}

	// An object under a parent (a GameObject or a component on one), at a local position.
	static GameObject Make(string name, object parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = (parent as GameObject)?.transform ?? (parent as Component)?.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Picture(string name, object parent, float x, float y, Texture texture, bool tappable)
	{
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<UITexture>().mainTexture = texture;
		go.AddComponent<BoxCollider>().enabled = tappable;
		return go;
	}

	static Texture Art(string name, int width = 100, int height = 100) => new Texture { name = name, width = width, height = height };

	static T Tween<T>(GameObject go) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		tween.enabled = false;
		return tween;
	}

	static TweenPosition Move(GameObject go, float x, float y)
	{
		TweenPosition tween = Tween<TweenPosition>(go);
		tween.from = go.transform.localPosition;
		tween.to = new Vector3(x, y, 0);
		return tween;
	}

	static T Panel<T>(GameState state) where T : BasePanel
	{
		T panel = Make(state.ToString(), prefabs).AddComponent<T>();
		navigation.panels[(int)state] = panel;
		return panel;
	}

	// The game's shine particles, and its next button, hidden.
	static GameObject Shine(BasePanel panel)
	{
		GameObject shine = Make("Shine", panel);
		shine.AddComponent<ParticleEmitter>();
		shine.AddComponent<EmitShineParticles>();
		GameObject next = Make("NextButton", panel);
		next.SetActive(false);
		return next;
	}
}
