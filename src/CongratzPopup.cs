/*
 * Shows the item that InAppPurchases holds as the one to unlock, caps the image's longer side at
 * 290 pixels, then fades out after five seconds and pops itself off the navigation stack.
 */
using UnityEngine;

public class CongratzPopup : BasePanel {

	public UITexture imageHolder;
	public UILabel imageName;

	// Use this for initialization
	void Start () {
		imageName.text = Singleton<InAppPurchases> .Instance.itemToUnlockText;
		imageHolder.mainTexture = Singleton<InAppPurchases> .Instance.itemToUnlockTexture;
		imageHolder.MakePixelPerfect ();

		// The longer side picks the cap: a 400x200 texture is set to 290 wide with height from its
		// aspect ratio, and a square one takes the width branch.
		if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width) {
			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 290) {
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				imageHolder.height = 290;

			}
		} else {

			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width > 290) {
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				imageHolder.width = 290;

			}
		}

		Invoke ("HidePopup",5);
	}

	void HidePopup(){
		gameObject.GetComponent<TweenAlpha> ().PlayForward ();
		// Leaves one second for the alpha tween before the panel is removed.
		Invoke ("PopPanel", 1);
	}

	void PopPanel(){
		GameNavigationController.Instance.PopMenu ();
	}
	
}
