/*
 * Shows a purchase confirmation for 5 seconds, fades it with its TweenAlpha, and pops the panel 1
 * second later.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel
{
	void Start () 
	{
		Invoke("HidePopup",5.0f);
	}
	void HidePopup()
	{
		gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("PopPanel",1.0f);
	}
	void PopPanel()
	{
		GameNavigationController.Instance.PopMenu();
	}
}
