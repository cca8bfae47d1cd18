/*
 * Describes a purchasable item with a price in one of four currencies, and keeps its locked state
 * in PlayerPrefs instead of a field, keyed by id and name.
 */
using UnityEngine;

public class BaseItem
{
	public string id;
	public string itemName;
	public CurrencyType currencyType;
	public float price;

	public BaseItem()
	{

	}
	public BaseItem(string id, string itemName, CurrencyType currencyType, float price, bool isLocked)
	{
		this.id = id;
		this.itemName = itemName;
		this.currencyType = currencyType;
		this.price = price;
		// Assigning false here writes "False" to PlayerPrefs through the setter.
		this.isLocked = isLocked;
	}

	public bool isLocked{
		get
		{
			// A key never saved reads as "True", so a new item counts as locked.
			return (PlayerPrefs.GetString (id + "_" + itemName,"True").CompareTo ("True") == 0);		
		}
		set{
			bool locked = (PlayerPrefs.GetString (id + "_" + itemName, "True").CompareTo ("True") == 0);
			// Once "False" is stored, setting true writes nothing, so an unlock is never undone.
			if (value == true && locked == true) {
				PlayerPrefs.SetString (id + "_" + itemName, "True");
			} else if (value == false) {
				PlayerPrefs.SetString (id + "_" + itemName, "False");
			}
		}
	}

	public enum CurrencyType{
		Default,
		XP,
		Coins,
		Gems
	}
	
}
