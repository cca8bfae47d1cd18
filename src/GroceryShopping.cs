/*
 * Runs the grocery-shopping mini game, where the player taps shelf items on a randomly chosen
 * checklist and each tap moves a matching item into the cart. Start picks the checklist and its
 * gesture hint, and enables colliders only on shelf items whose texture name matches an entry on
 * that list. OnClickItem pairs the tapped item with a placement slot of the same name, ticks the
 * checklist entry and tweens the item into place. It shows the next button once enough taps have
 * been counted. NextButton records sceneNumber 1 and returns to the selection scene.
 */
using UnityEngine;
using System.Collections.Generic;
public class GroceryShopping : BasePanel
{
	public GameObject[] checkLists;
	public GameObject cart;
	/// <summary>
	/// Index of the checklist entry given a pulsing TweenScale at start; always 0 here, so the
	/// first entry pulses.
	/// </summary>
	int tweenItemNumber;
	public GameObject[] gestures;
	public Transform shinePArticle;
	public List<GameObject>placementItems=new List<GameObject>();
	public List<GameObject>shelfItems=new List<GameObject>();
	public GameObject nextButton;
	/// <summary>
	/// Counts every call to OnClickItem, including taps whose item has no matching placement slot.
	/// </summary>
	int itemCounter;
	void Start()
	{
		GoogleAnalytics.LogScreenView("Grocery Shopping Screen");
		tweenItemNumber=0;
		itemCounter=0;
		// The random index is stored in GameManager because every later lookup reads the checklist
		// through it, not through a local.
		Singleton<GameManager>.Instance.SelectedcheckListNumber=0;
		// Random.Range with int bounds excludes the upper bound, so the index is valid for
		// checkLists; gestures must be at least as long.
		int random=Random.Range(0,checkLists.Length);
		checkLists[random].SetActive(true);
		Singleton<GameManager>.Instance.SelectedcheckListNumber=random;
		gestures[random].SetActive(true);
		for(int i = 0;i<checkLists.Length;i++ )
		{
			for(int j=0;j<shelfItems.Count;j++)
			{
				for(int k=0;k<checkLists[Singleton<GameManager>.Instance.SelectedcheckListNumber].transform.childCount;k++)
				{
					// Matching here uses the texture name of the shelf item, while OnClickItem
					// matches by GameObject name, so both names must agree with the checklist
					// child names.
					if(shelfItems[j].gameObject.GetComponent<UITexture>().mainTexture.name.Equals(checkLists[Singleton<GameManager>.Instance.SelectedcheckListNumber].transform.GetChild(k).name))
					{
						shelfItems[j].gameObject.GetComponent<BoxCollider>().enabled=true;
					}
				}
			}
		}
		checkLists[Singleton<GameManager>.Instance.SelectedcheckListNumber].transform.GetChild(tweenItemNumber).gameObject.GetComponent<TweenScale>().enabled=true;
		if(AdvertisementManager.Instance.firstSessionPlayed)
		{
			Invoke("ShowAd",10.0f);
		}
		else
		{
			Invoke("ShowAd",10.0f);
		}
	}
	void ShowAd()
	{
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}
	void Update () 
	{
	
	}
	/// <summary>
	/// Resets the object to unit scale.
	/// </summary>
	public void RescaleCharacter(GameObject obj)
	{
		obj.transform.localScale=new Vector3(1,1,1);
	}
	/// <summary>
	/// Scans placementItems for a slot whose name equals the tapped item's name, and does nothing
	/// more when none matches apart from the counter, particle and gesture steps above it.
	/// </summary>
	public void OnClickItem(GameObject item)
	{
		itemCounter++;
		shinePArticle.transform.position=item.transform.position;
		EmitShineParticleForGrocery.Instance.EmitTheParticles();
		// Hides the hint gesture on the first tap, and again harmlessly on each later tap.
		gestures[Singleton<GameManager>.Instance.SelectedcheckListNumber].SetActive(false);
		for(int i=0;i<placementItems.Count;i++)
		{
				if(placementItems[i].name.Equals(item.name))
				{
					item.transform.parent=cart.transform;
					item.SetActive(false);
					item.SetActive(true);
					// Disabling the collider stops the same item from being tapped and counted
					// again.
					item.gameObject.GetComponent<BoxCollider>().enabled=false;
					for(int j=0;j<shelfItems.Count;j++)
					{
							if(shelfItems[j].name.Equals(item.name))
							{
							shelfItems[j].gameObject.GetComponent<BoxCollider>().enabled=false;
							   for(int k=0;k<checkLists[Singleton<GameManager>.Instance.SelectedcheckListNumber].transform.childCount;k++)
								{
								if(shelfItems[j].name.Equals(checkLists[Singleton<GameManager>.Instance.SelectedcheckListNumber].transform.GetChild(k).name))
									{
										// Child 0 of a checklist entry is shown as its done mark,
										// and its pulsing scale tween is stopped.
										checkLists[Singleton<GameManager>.Instance.SelectedcheckListNumber].transform.GetChild(k).transform.GetChild(0).gameObject.SetActive(true);
										checkLists[Singleton<GameManager>.Instance.SelectedcheckListNumber].transform.GetChild(k).gameObject.GetComponent<TweenScale>().enabled=false;

									}
								}
							}
					}
				
					Vector3 endPosition=new Vector3(placementItems[i].transform.position.x,placementItems[i].transform.position.y,0);
					// The tween runs 0.7 seconds to the slot's world position with z forced to 0.
					TweenPosition.Begin(item.gameObject,.7f,endPosition,true);
						// itemCounter must exceed 6, so the seventh counted tap and every later
						// one shows the button and fires the shine particles.
						if(itemCounter>6)
						{
							nextButton.SetActive(true);
							EmitShineParticles.Instance.EmitTheParticles();
						}
		
			}
		}

	}
	public void NextButton()
	{
		Singleton<GameManager>.Instance.sceneNumber=1;
		AdvertisementManager.Instance.firstSessionPlayed=true;
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}
}
