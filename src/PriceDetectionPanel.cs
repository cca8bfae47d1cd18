/*
 * Runs the price-detection mini game. Start fills each grid slot with a distinct random texture
 * and sets its height from a table indexed by the texture's numeric name. Items are then revealed
 * one by one: EnableNextItem plays the next TweenPosition on grid1, and ActivateCollider makes the
 * previous slot tappable 0.5 s later and advances the counter. EnableNextItem is called again to
 * reveal the next item. When the counter reaches 9 a slip appears, and tapping it runs a timed
 * up-and-down tween, then shows the money and the next button.
 */
using UnityEngine;
using System.Collections.Generic;
public class PriceDetectionPanel : BasePanel
{
	public UITexture[] gridITems;
	public List<Texture>gridITemsTextures=new List<Texture>();
	public List<Vector2>objYpos=new List<Vector2>();
	int itemNumber;
	public GameObject grid1;
	public GameObject slip;
	public GameObject slipUPPlacement;
	public GameObject slipDownPlacement;
	public GameObject money;
	public GameObject nextButton;
	void Start()
	{

		GoogleAnalytics.LogScreenView("Price Detection Screen");
		for(int i=0;i<gridITems.Length;i++)
		{
			// Each chosen texture is removed afterwards, so no texture repeats; gridITemsTextures
			// needs at least as many entries as gridITems.
			int RandomNumber=Random.Range(0,gridITemsTextures.Count);
			gridITems[i].mainTexture=gridITemsTextures[RandomNumber];
			gridITems[i].MakePixelPerfect();
			// The texture name must parse as an integer index into objYpos, e.g. a texture named
			// "4" takes objYpos[4].y as its local y.
			gridITems[i].transform.localPosition=new Vector2(gridITems[i].transform.localPosition.x,objYpos[int.Parse(gridITemsTextures[RandomNumber].name)].y);
			gridITemsTextures.Remove(gridITemsTextures[RandomNumber]);
		}
		// Starts at 1 because ActivateCollider enables slot itemNumber-1 and the tween at index
		// itemNumber is played first.
		itemNumber=1;
		Invoke("EnableNextItem",1.0f);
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
	public void EnableNextItem()
	{
		if(itemNumber<9)
		{
			// grid1 needs at least 9 TweenPosition components; index 1 to 8 are used here.
			grid1.gameObject.GetComponents<TweenPosition>()[itemNumber].PlayForward();
			Invoke("ActivateCollider",.5f);
		}
		else
		{
				EmitShineParticles.Instance.EmitTheParticles();
			EnableSlip();

		}
	}
	void ActivateCollider()
	{
		// Enables the slot for the item just tweened in, then advances the counter so the next
		// EnableNextItem plays the following tween.
		gridITems[itemNumber-1].gameObject.GetComponent<BoxCollider>().enabled=true;
		itemNumber++;
	}
	void Update () 
	{
	
	}
	public void EnableSlip()
	{
		slip.SetActive(true);
	}
	public void SlipClick()
	{

		slip.transform.GetChild(0).gameObject.SetActive(false);
		Vector3 endPosition=new Vector3(slipUPPlacement.transform.position.x,slipUPPlacement.transform.position.y,0);
		// Slip goes up over 0.2 s, and SendSlipDown starts exactly when that tween should end.
		TweenPosition.Begin(slip.gameObject,.2f,endPosition,true);
		Invoke("SendSlipDown",0.2f);
	}
	void SendSlipDown()
	{
		// Raises the slip's draw depth before it slides down.
		slip.gameObject.GetComponent<UITexture>().depth=2;
		Vector3 endPosition=new Vector3(slipDownPlacement.transform.position.x,slipDownPlacement.transform.position.y,0);
		TweenPosition.Begin(slip.gameObject,.2f,endPosition,true);
		Invoke("EnableMoney",0.5f);
	}
	void EnableMoney()
	{
		money.SetActive(true);
		Invoke("EmitParticle",0.5f);
	}
	void EmitParticle()
	{
		EmitShineParticles.Instance.EmitTheParticles();
		nextButton.SetActive(true);
	}
	public void NextButton()
	{
		// Scene number 3 picks the matching grid tween when the selection screen reopens.
		Singleton<GameManager>.Instance.sceneNumber=3;
		AdvertisementManager.Instance.firstSessionPlayed=true;
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}
}
