/*
 * Each enable rebuilds the badge page. It clears old tiles and page icons, spawns BadgeManager's
 * badges, fills the progress bar with the percentage and the collected-of-total counts, and sets
 * up the page icons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class DisplayBadges : MonoBehaviour 
{
	public Text tPackTypeName;
	public SpawnBadge SB;
	public PageView PV;
	public ProgressBar PB;
	public PageScroll PS;
	IList<Badge> badgeList = new List<Badge>();

	void OnEnable ()
	{
		if(BadgeManager.BM == null)
			return;
		ClearPackList();
		
	
		badgeList = BadgeManager.BM.GetMyBadges();

		SB.StartSpawn<Badge>(badgeList);

		PB.SetProgress(BadgeManager.BM.GetCollectionPercentage());
		int collectedAmount = BadgeManager.BM.GetCollectedAmount();
		int maxAmount = badgeList.Count;
		PB.SetProgressText(collectedAmount, maxAmount);
		
		PV.StartView((int)SB.pages);
		// Subscribed on each enable and removed in OnDisable, so re-enabling adds no second
		// LoadMore.
		PS.dOnChangePage += LoadMore;
	}

	void OnDisable ()
	{
		PS.dOnChangePage -= LoadMore;
	}

	void LoadMore(int page)
	{
		SB.LoadMore();
	}

	void ClearPackList()
	{
		if(SB!=null)
		{
			SB.ClearSpawnedObejcts();
		}
		if(PV!=null)
		{
			PV.ClearIcons();
		}
		badgeList.Clear();

	}
}
