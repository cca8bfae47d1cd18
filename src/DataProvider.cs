/*
 * Builds a new dictionary on each call with four selection entries keyed "0" to "3". Each key
 * matches its item's id, and every item has default currency, zero price and a true or false flag.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DataProvider
{
    public static Dictionary<string, BaseItem> GetSelectionGamesDictionary()
    {
        Dictionary<string, BaseItem> gamesDictionary = new Dictionary<string, BaseItem>();
        gamesDictionary.Add("0", new BaseItem("0", "Game", BaseItem.CurrencyType.Default, 0.0f, false));
        gamesDictionary.Add("1", new BaseItem("1", "ItemSorting", BaseItem.CurrencyType.Default, 0.0f, true));
        gamesDictionary.Add("2", new BaseItem("2", "Game", BaseItem.CurrencyType.Default, 0.0f, false));
        gamesDictionary.Add("3", new BaseItem("3", "CandyCollection", BaseItem.CurrencyType.Default, 0.0f, true));
        return gamesDictionary;
    }
}
