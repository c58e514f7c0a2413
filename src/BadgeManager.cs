using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Holds badge state as PlayerPrefs ints keyed by badge name (1 for earned, 0 for not) and mirrors
/// it in bCompleted.
/// </summary>
public class BadgeManager : MonoBehaviour {

    public static BadgeManager BM;
    public Badge currentBadge;
	public Badge[] badges;
	public BadgeNotification notificationBanner;

    public int scanAmount = 0;
    public GameObject goRewardButton;

    public delegate void DOnFanOfSeriesCheck();
    public DOnFanOfSeriesCheck dOnFanOfSeriesCheck;

    void Awake() {
        BM = this;
        // Kept across scene loads; the copy a reloaded scene brings takes over as BM, and
        // OnLevelWasLoaded removes the older one.
        DontDestroyOnLoad(this);
    }

    void OnEnable() {
        SetBadges();

    }

    // Use this for initialization
    void Start () {

	}

	void DebugGrantUserBadge()
	{
		StartCoroutine(ServerData.SD.GrantUserBadge(DebugReturn, GetAllCompletedBadgeIds()));
	}

	public void ClearBadges()
	{
		for(int i = 0; i < badges.Length; i++)
		{
			PlayerPrefs.SetInt(badges[i].Name, 0);
		
			// Runs SetBadges on every pass of the loop; only the last call matters.
			SetBadges();
		}
	}

    /// <summary>
    /// Replaces local badge state with the server list: every badge is reset to 0, then matching
    /// ids are set to 1.
    /// </summary>
    public void SetBadges(BadgesData data)
    {
        Debug.Log("SetBadges with data");

		for (int i = 0; i < badges.Length; i++) {
			
			PlayerPrefs.SetInt(badges [i].Name, 0);

			for (int j = 0; j < data.badges.Count; j++) {
                
                if (data.badges[j].badge_id == badges[i].id) {                    
                   
                    PlayerPrefs.SetInt(badges [i].Name, 1);
                }
			}
		}

        SetBadges();
    }

    public void SetBadges()
    {
		foreach (Badge b in badges) {
			
			// Values other than 0 or 1 leave bCompleted unchanged.
			switch(PlayerPrefs.GetInt(b.Name))
			{
			case 0:
				b.bCompleted = false;
				break;
			case 1:
				b.bCompleted = true;
				break;
			}
		}
    }

    private void DebugReturn(BadgesData data)
    {
        Debug.Log("DebugReturn + " + data);
    }

    void OnLevelWasLoaded(){
		// A copy that BM no longer points at removes itself, so BM is never left on a dead one.
		if (BM != this) {
			Destroy(gameObject);
			return;
		}
		//destroy any instances of this after the 0th level
		GameObject goFindSelf = GameObject.Find("BadgeManager");
		if (goFindSelf != null) {
			if(goFindSelf != gameObject)
				Destroy(goFindSelf);
		}
	}

	public Badge GetBadgeByID(string id){
		for (int i = 0; i < badges.Length; i++) {
			if (id == badges [i].id)
				return badges [i];
		}

		// Unknown ids return a new Badge rather than null.
		return new Badge();
	}

	public IList<Badge> GetMyBadges(){
		IList<Badge> badgeList = new List<Badge>();

		foreach (Badge b in badges) {
			badgeList.Add(b);
		}

		return badgeList;
	}

	/// <summary>
	/// Marks the badge earned locally, syncs it with the server, shows the banner and sends
	/// analytics; badges already earned are skipped.
	/// </summary>
	public void ShowNotificationBanner(Badge badge){
		//make sure this badge hasn't been collected yet
		if (badge.bCompleted)
			return;

        // Set badge and save to devices local memory
        badge.bCompleted = true;
        PlayerPrefs.SetInt(badge.Name, 1);

        // Grants the badge on the server and reloads badges from its reply
        StartCoroutine(ServerData.SD.GrantUserBadge(SetBadges, badge.id));

        currentBadge = badge;
        notificationBanner.Show(currentBadge);

        //check all badges to determine if we have all of them already
        BadgeCompleteCheck();

        //analytics
        int badgeAmount = GetCollectedAmount();
        // The event name carries the total count, for example "badges_collected_5".
        AnalyticsManager.AM.SendEvent("badges_collected_" + badgeAmount);
    }

	public void BadgeCollectionCheck(){
		//check to see if they've hit a collection requirement for a badge
		//need to get the amount of collected items
		int collectionAmount = ProductManager.PM.GetCollectionAmount();
		

		foreach (Badge b in badges) {
			if (b.badgeType == BadgeType.Collection) {

				if (collectionAmount >= b.amount && !b.bCompleted) {
					ShowNotificationBanner(b);
				}
			}
		}
	}

	public void BadgeWishlistCheck(){
		//check to see if they've hit a collection requirement for a badge
		//need to get the amount of collected items
		int wishListAmount = ProductManager.PM.GetWishlistAmount();

		foreach (Badge b in badges) {
			if (b.badgeType == BadgeType.Wishlist) {
                if (wishListAmount >= b.amount && !b.bCompleted)
                {
					ShowNotificationBanner(b);
				}
			}
		}
	}

	public void BadgeFanOfSeriesCheck(){
		// Uses the current pack's series; currentPack must be set.
		Series series = PackNavigation.PN.currentPack.series;
		//check to see if you've viewed all packs in a series
		//need to check currentPack series
		//iterate through all badges
		//until we find a badge type fan of series and a badge series that matches the current pack
		print("BadgeFanOfSeriesCheck = " + series.ToString());
		foreach (Badge b in badges) {
            if (!b.bCompleted)
            {
                if (b.badgeType == BadgeType.FanOfSeries)
                {
                    if (b.series == series)
                    {
                        ShowNotificationBanner(b);
                    }
                }
            }
		}

        //this is a delegate so when changing pages we can mve the banner to where we are
        if (dOnFanOfSeriesCheck != null)
            dOnFanOfSeriesCheck();
    }

    public bool FanOfSeriesBannerCheck(Series series)
    {
        print("FanOfSeriesBannerCheck = " + series.ToString());

        foreach (Badge b in badges)
        {
            // The badge type is not checked, so any completed badge in the series makes this true.
            if (b.bCompleted)
            {
                if (b.series == series)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void BadgeFanOfSeriesCheck(Series mySeries)
    {

        Series series = mySeries;
        //check to see if you've viewed all packs in a series
        //need to check currentPack series
        //iterate through all badges
        //until we find a badge type fan of series and a badge series that matches the current pack
        print("BadgeFanOfSeriesCheck = " + series.ToString());
        foreach (Badge b in badges)
        {
            if (!b.bCompleted)
            {
                if (b.badgeType == BadgeType.FanOfSeries)
                {
                    if (b.series == series)
                    {
                        ShowNotificationBanner(b);
                    }
                }
            }
        }

        //this is a delegate so when changing pages we can mve the banner to where we are
        if (dOnFanOfSeriesCheck != null)
            dOnFanOfSeriesCheck();
    }

    public void BadgeScanCheck(){
		scanAmount = PlayerPrefs.GetInt("ScanAmount") + 1;
		PlayerPrefs.SetInt("ScanAmount", scanAmount);
		//based on how many times they've used the scanner
		print("BadgeScanCheck = " + scanAmount);
		foreach (Badge b in badges) {

			if (!b.bCompleted) {

				if (b.badgeType == BadgeType.Scan) {

                    // scanAmount is kept in PlayerPrefs, so it counts across sessions.
                    if (b.amount <= scanAmount)
                    {
                        ShowNotificationBanner(b);
                    }
                }
			}
		}

	}

	public void BadgeWatchVideoCheck(string nameOfVideo){
		//based on which videos they've watched
		print("BadgeWatchVideoCheck = " + nameOfVideo);
		foreach (Badge b in badges) {

			if (!b.bCompleted) {

				if (b.badgeType == BadgeType.WatchVideo) {

					//convert to string to check
					if(b.additionalInfo == nameOfVideo)
					{
						ShowNotificationBanner(b);
					}
				}

			}
		}

	}

    public void BadgePushNotificationCheck()
    {
        print("BadgePushNotificationCheck");
        foreach (Badge b in badges)
        {
            if (!b.bCompleted)
            {
                if (b.badgeType == BadgeType.PushNotification)
                {
                    ShowNotificationBanner(b);

                }
            }
        }
    }

    public void BadgeShareCheck(){
		//based on areas the user has shared
		string shareTitle = Share.S.titleText.text;
		print("BadgeShareCheck = " + shareTitle);
		foreach (Badge b in badges) {
			if (!b.bCompleted) {
				if (b.badgeType == BadgeType.Share) {

					//convert to string to check
					if(b.additionalInfo == shareTitle)
					{
						ShowNotificationBanner(b);
					}

				}
			}
		}
	}

	public void BadgeSharePackCheck(){
		//based on what the user has shared
		foreach (Badge b in badges) {
			if (!b.bCompleted) {
				if (b.badgeType == BadgeType.Share) {
					// Shares of a pack match Share badges whose additionalInfo is "Pack".
					if(b.additionalInfo == "Pack")
					{
						ShowNotificationBanner(b);
					}
				}
			}
		}
	}

    public void BadgeViewPackCheck()
    {
        print("BadgeViewPackCheck");
        foreach (Badge b in badges)
        {
            if (b.badgeType == BadgeType.ViewPack)
            {
                if (!b.bCompleted)
                {
                    print("Found Badge");
                    ShowNotificationBanner(b);
                }

            }
        }
	}

	/// <summary>
	/// Awards the Complete badge once every other badge is earned.
	/// </summary>
	public void BadgeCompleteCheck(){
		bool badgeComplete = true;
		Badge allBadges = null;

		foreach (Badge b in badges) {
			if (b.badgeType == BadgeType.Complete) {
				allBadges = b;
			}

			if (b.badgeType != BadgeType.Complete) {
				if (!b.bCompleted) {
					badgeComplete = false;
				}
			}
		}

		if (badgeComplete) {
			// If no badge has type Complete, allBadges is null and ShowNotificationBanner throws.
			ShowNotificationBanner (allBadges);
		}
	}

    //used for the final popup
    public bool AllCompleted() {
        bool badgeComplete = true;
       

        foreach (Badge b in badges)
        {
            //ignore final badge
            if (b.badgeType != BadgeType.Complete)
            {
                //make sure we've completed the others
                if (!b.bCompleted)
                {
                    badgeComplete = false;
                }
            }
        }


        return badgeComplete;
    }

	public int GetCollectedAmount(){
		int badgeAmount = 0;

		foreach (Badge b in badges) {
			if (b.bCompleted) {
				badgeAmount += 1;
				}
			}

        return badgeAmount;
    }

	public float GetCollectionPercentage(){
		float badgeAmount = 0;
		float completedBadges = 0;

		foreach (Badge b in badges) {
			if (b.bCompleted) {
				completedBadges += 1;
			}
		}

		// Fraction from 0 to 1. For example 3 of 12 badges gives 0.25; with no badges it is NaN.
		badgeAmount = (completedBadges / GetMyBadges().Count);

		return badgeAmount;
	}

	//new for jan 2017 ------------
	public string GetAllCompletedBadgeIds(){
		string allBadges = string.Empty;
		foreach (Badge b in badges) {
			if (b.bCompleted) {

				allBadges = allBadges + b.id + ",";  
			}
		}

        print("allBadges = " + allBadges.TrimEnd(','));

        return allBadges.TrimEnd(',');
    }

	/// <summary>
	/// Only clears the PlayerPrefs entries; bCompleted stays true until SetBadges runs again.
	/// </summary>
	public void RemovePlayerPrefsForCompletedBadges(){

		foreach (Badge b in badges) {
			if (b.bCompleted) {
				PlayerPrefs.SetInt(b.Name, 0);
			}
		}
	}

}
