using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opens one panel prefab per state and keeps a stack of states. A panel that is not a popup
/// closes the panels it covers; when it is popped, the one beneath opens anew, so its Start runs
/// again, while a panel that stayed alive under a popup gets UpdateUIChanges.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
	public enum GameState
	{
		MainMenu,
		SelectionScene,
		PrivacyPolicy,
		DailyBonus,
		Store,
		RateUs,
		WatchVideoPopUp,
		GroceryShopping,
		SortingItems,
		priceDetectionScreen,
		CandyCollecting,
		CongratzPopup,
		StoreCongratzPopup
	}

	public BasePanel[] panels; // one prefab per state, in the order of GameState
	Stack<GameState> states = new Stack<GameState>();
	List<BasePanel> openPanels = new List<BasePanel>(); // the panels of the topmost states

	void Start()
	{
		PushPanel(GameState.MainMenu);
	}

	public void PushPanel(GameState state)
	{
		if (!panels[(int)state].isPopup)
		{
			foreach (BasePanel panel in openPanels)
				Destroy(panel.gameObject);
			openPanels.Clear();
		}
		states.Push(state);
		OpenPanel(state);
	}

	public void PopMenu()
	{
		ClosePanel();
		ShowTopPanel();
	}

	public void PopMenuToState(GameState state)
	{
		while (states.Peek() != state)
			ClosePanel();
		ShowTopPanel();
	}

	void OpenPanel(GameState state)
	{
		openPanels.Add(Instantiate(panels[(int)state].gameObject).GetComponent<BasePanel>());
	}

	void ClosePanel()
	{
		states.Pop();
		if (openPanels.Count > 0)
		{
			Destroy(openPanels[openPanels.Count - 1].gameObject);
			openPanels.RemoveAt(openPanels.Count - 1);
		}
	}

	void ShowTopPanel()
	{
		if (openPanels.Count > 0)
			openPanels[openPanels.Count - 1].gameObject.SendMessage("UpdateUIChanges");
		else
			OpenPanel(states.Peek());
	}
}
