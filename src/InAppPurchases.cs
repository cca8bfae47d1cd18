using UnityEngine;

/// <summary>
/// Holds the locked game that the watch-video popup unlocks and the congratulations popup shows.
/// </summary>
public class InAppPurchases : Singleton<InAppPurchases>
{
	public BaseItem itemToUnlock;
	public string itemToUnlockText;
	public Texture itemToUnlockTexture;
}
