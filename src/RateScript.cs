/*
 * Shows a star rating popup whose stars are the children of starsRoot. Tapping a star fills that
 * many stars and remembers the count. Rating with 2 stars or fewer opens a prefilled feedback
 * email, and 3 or more opens the store page.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel 
{
	public Texture emptyStar;
	public Texture fullStar;
	List<GameObject> stars;
	public GameObject starsRoot;
	string rateUsURL = "market://details?id=" + Constants.GAME_BUNDLE_ID;
	/// <summary>
	/// Default of 1 means Rate without tapping a star leads to the email path.
	/// </summary>
	int currentStars = 1;	
	
	void Start () 
	{
		stars = new List<GameObject>();

		// Stars are collected in hierarchy order, so stars[0] must be the leftmost and the first
		// to fill.
		foreach(Transform star in starsRoot.transform)
		{
			stars.Add(star.gameObject);
		}

		currentStars = 1;
	}

	void DisableAll()
	{
		foreach(GameObject star in stars)
		{
			star.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}

	void Enable(int count)
	{
		DisableAll();
		// E.g. count 3 empties all stars, then fills stars 0, 1 and 2; count may not exceed the
		// number of stars.
		for(int i = 0; i < count; i++)
		{
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
	}
	
	public void btnStarClicked(GameObject star)
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		// Each star GameObject is named with its count as an integer.
		int starCount = int.Parse(star.gameObject.name);
		Enable(starCount);
		currentStars = starCount;
	}

	public void btnNotNow()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GoogleAnalytics.LogEvent("Feedback", "Not Now", "Button Clicked", 0);
        GameNavigationController.Instance.PopMenu();
	}

	public void btnRate()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
       	// The panel is popped before the email or store page opens.
       	GameNavigationController.Instance.PopMenu();
        
        if(currentStars <= 2)
        {
        	GoogleAnalytics.LogEvent("Feedback", "Rate", "Email", 0); 
        	SendEmail();
        }
        else
        {
        	GoogleAnalytics.LogEvent("Feedback", "Rate", "Store", 0); 
        	Application.OpenURL(rateUsURL);
        }
    }

    void SendEmail () 
    {
		string email = "feedback@studio.example";
		string subject = MyEscapeURL("Deficiencies in " + Constants.GAME_NAME);
		string body = MyEscapeURL("Hello! Following is what I think can improve the game " + Constants.GAME_NAME + "\n");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
