/*
 * Runs the drag-and-drop cycle of one sortable item: pressing lifts it, and releasing either snaps
 * it back to Bottom or, while it overlaps a bag, drops it into that bag. A texture-name match
 * counts the item off SpawingItems' limit, and a mismatch throws it out. Steps are chained with
 * Invoke delays, and every path ends in ResetObject, which restores colliders, flags and depths
 * and queues the parent with SpawingItems for respawn.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives one sortable item. The parent object carries the drag, collider and tweens. Bag children
/// are used as 0 = shown item texture, 1 = landing point, 2 = inside point, 3 =
/// ThrowItemInGarbage target.
/// </summary>
public class SortingScreenItem : MonoBehaviour {

	/// <summary>
	/// True while held; the bag drop in OnTriggerStay runs only after release sets it false.
	/// </summary>
	bool pressed;
	public GameObject guesture;
	public List<Texture> bagItem = new List<Texture>();
	public GameObject Bottom;
	bool isRightObject;
	public string nextItem;
	/// <summary>
	/// Set once the item is committed to a bag; presses and releases do nothing until ResetObject
	/// clears it.
	/// </summary>
	bool toolDone;
	GameObject triggeredBag;
	Vector3 initPos;
	/// <summary>
	/// Lets OnTriggerStay handle one drop per cycle, though the callback repeats every physics
	/// step.
	/// </summary>
	bool entered;
	public GameObject leftItemsContainer;
	public GameObject[] bagsUITexture;
	/// <summary>
	/// True while overlapping a bag; decides on release between snapping back and dropping.
	/// </summary>
	bool canThrow;
	// Use this for initialization
	void Start () {
		pressed = true;	
		entered = true;
		toolDone = false;
		isRightObject = false;
		canThrow = false;
	}


	public void OnParentPressed () {
		
		guesture.SetActive (false);

		if(!toolDone)
		{
			pressed = true;
			// The parent must carry at least two TweenPosition components; the second is disabled
			// while held.
			transform.parent.gameObject.GetComponents<TweenPosition>()[1].enabled = false;
			transform.parent.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
			transform.parent.gameObject.GetComponent<TweenScale> ().PlayForward ();
			// Depths 9 and 8 draw the held item above the bags.
			transform.parent.gameObject.GetComponent<UIWidget> ().depth = 9;
			gameObject.GetComponent<UIWidget> ().depth = 8;
		}
	}

	public void OnParentRelease () {

		pressed = false;

		if(!toolDone && !canThrow)
		{
			// Snaps back to Bottom with z zeroed; dragging and colliders stay off until
			// ResetObject runs 0.5 s later, after the 0.2 s tween.
			Vector3 newPos = new Vector3 (Bottom.transform.position.x,Bottom.transform.position.y,0f);
			TweenPosition.Begin (transform.parent.gameObject, 0.2f, newPos, true);
			transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
			transform.parent.gameObject.GetComponent<UIDragObject> ().enabled = false;
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			Invoke ("ResetObject", 0.5f);
		}
	}

	void DeactivateThis ()
	{
		// Queued for respawn before the parent is hidden.
		SpawingItems.Instance.leftItemsToSpawn.Add (transform.parent.gameObject);
		transform.parent.gameObject.SetActive (false);
	}

	void OnTriggerStay (Collider other) {

		if(!pressed)
		{
			if(other.gameObject.tag == "TopLeftBag" || other.gameObject.tag == "TopRightBag" || other.gameObject.tag == "BottomLeftBag" || other.gameObject.tag == "BottomRightBag")
			{
				if(entered)
				{
					triggeredBag = other.gameObject;
					// Depths 7 and 6 sit below the 10 and 11 that SendItemInBag gives the bag, so
					// the item appears to go inside.
					transform.parent.gameObject.GetComponent<UIWidget> ().depth = 7;
					gameObject.GetComponent<UIWidget> ().depth = 6;

					toolDone = true;
					transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
					transform.parent.gameObject.GetComponent<UIDragObject> ().enabled = false;
					gameObject.GetComponent<BoxCollider> ().enabled = false;

					Vector3 newPos = new Vector3 (other.transform.GetChild (1).position.x,other.transform.GetChild (1).position.y,0f);
					TweenPosition.Begin (transform.parent.gameObject, 0.3f, newPos, true);

					// Right means the bag's shown texture and this item's texture share a name;
					// the bag's collider is then turned off and its local position saved for
					// ResetObject.
					if(other.transform.GetChild (0).gameObject.GetComponent<UITexture>().mainTexture.name == gameObject.GetComponent<UITexture>().mainTexture.name)
					{
						other.gameObject.GetComponent<BoxCollider> ().enabled = false;
						isRightObject = true;
						initPos = other.transform.localPosition;
						Invoke ("SendItemInBag", 0.3f);
					}
					else
					{
						isRightObject = false;
						Invoke ("SendItemInBag", 0.3f);
					}


					// Cleared so later stay callbacks this cycle are ignored.
					entered = false;
				}
			}
		}
	}

	void OnTriggerEnter (Collider other) {

		if(other.gameObject.tag == "TopLeftBag" || other.gameObject.tag == "TopRightBag" || other.gameObject.tag == "BottomLeftBag" || other.gameObject.tag == "BottomRightBag")
		{
			canThrow = true;
		}
	}

	void OnTriggerExit (Collider other) {

		if(other.gameObject.tag == "TopLeftBag" || other.gameObject.tag == "TopRightBag" || other.gameObject.tag == "BottomLeftBag" || other.gameObject.tag == "BottomRightBag")
		{
			canThrow = false;
		}
	}


	void SendItemInBag ()
	{
		triggeredBag.gameObject.GetComponent<UITexture>().depth = 10;
		triggeredBag.transform.GetChild (0).gameObject.GetComponent<UITexture>().depth = 11;

		Vector3 newPos = new Vector3 (triggeredBag.transform.GetChild (2).transform.position.x,triggeredBag.transform.GetChild (2).transform.position.y,0f);
		TweenPosition.Begin (transform.parent.gameObject, 0.3f, newPos, true);
				
		transform.parent.gameObject.GetComponent<TweenScale> ().PlayReverse ();
		triggeredBag.gameObject.GetComponent<TweenScale> ().PlayForward ();

		// Right items wait 0.6 s for the bag to carry them off; wrong ones are thrown out after
		// 0.4 s.
		if(isRightObject)
			Invoke ("SendBagBack", 0.6f);
		else
			Invoke ("ThrowItemInGarbage", 0.4f);

	}



	void SendBagBack ()
	{
		// Counts down only above zero: ItemLimit 1 becomes 0, updates the label and particles, and
		// the check below then ends sorting and enables the next button.
		if(SpawingItems.Instance.ItemLimit > 0)
		{
			SpawingItems.Instance.ItemLimit--;
			SpawingItems.Instance.itemNumberLAbel.text = SpawingItems.Instance.ItemLimit.ToString();
			SpawingItems.Instance.particle.transform.position = triggeredBag.transform.position;
			EmitParticleForSorting.Instance.EmitTheParticles ();
		}

		if(SpawingItems.Instance.ItemLimit < 1)
		{
			SpawingItems.Instance.SortingItemEnding = true;
			SpawingItems.Instance.EnableNextButton ();
		}
		// The item rides along with the bag's TweenPosition as its child until ResetObject moves
		// it back under leftItemsContainer.
		transform.parent.parent = triggeredBag.transform;
		triggeredBag.gameObject.GetComponent<TweenPosition> ().ResetToBeginning ();
		triggeredBag.gameObject.GetComponent<TweenPosition> ().PlayForward ();
		Invoke ("ResetObject", 1.0f);

	}

	void ThrowItemInGarbage()
	{
		transform.parent.gameObject.GetComponent<TweenScale> ().PlayForward ();
		triggeredBag.gameObject.GetComponent<TweenScale> ().PlayReverse ();



		Vector3 newPos = new Vector3 (triggeredBag.transform.GetChild (3).transform.position.x,triggeredBag.transform.GetChild (3).transform.position.y,0f);
		TweenPosition.Begin (transform.parent.gameObject, 0.5f, newPos, true);

		Invoke ("ResetObject", 1.0f);
	}

	void ResetObject ()
	{
		transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = true;
		transform.parent.gameObject.GetComponent<UIDragObject> ().enabled = true;
		gameObject.GetComponent<BoxCollider> ().enabled = true;
		transform.parent.parent = leftItemsContainer.transform;
		entered = true;
		pressed = true;
		canThrow = false;

		// Only a bag that took an item gets its depths restored to 2 and 3.
		if(toolDone)
		{
			triggeredBag.gameObject.GetComponent<UITexture>().depth = 2;
			triggeredBag.transform.GetChild (0).gameObject.GetComponent<UITexture>().depth = 3;
		}



		if(isRightObject)
		{
			triggeredBag.gameObject.GetComponent<BoxCollider> ().enabled = true;
			// The bag returns to its saved spot, replays its second TweenScale and shows a new
			// random texture, which sets the next item it accepts.
			triggeredBag.transform.localPosition = initPos;
			triggeredBag.gameObject.GetComponents<TweenScale>()[1].ResetToBeginning();
			triggeredBag.gameObject.GetComponents<TweenScale>()[1].PlayForward();

			// The int max is exclusive, so pictureIndex is 0..Count-1. bagItem must not be empty when
			// a right item lands.
			int pictureIndex = Random.Range(0,bagItem.Count);

			triggeredBag.transform.GetChild (0).gameObject.GetComponent<UITexture>().mainTexture = bagItem[pictureIndex];
			triggeredBag.transform.GetChild (0).gameObject.GetComponent<UITexture>().MakePixelPerfect ();
		}

		// Flags are cleared before DeactivateThis hides the parent for reuse.
		toolDone = false;
		isRightObject = false;
		DeactivateThis ();
	}
}
