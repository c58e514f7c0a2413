/*
 * Lays out BadgeObject items from a badge list onto pageObject, one batch per LoadMore.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SpawnBadge : Spawner
{
	IList<Badge> badgeList = new List<Badge> ();

	public override void SpawnObjects<T> (IList<T> param)
	{
		base.SpawnObjects (param);


		// Only an exact List<Badge> replaces badgeList; any other list keeps the previous one.
		if (param.GetType () == typeof(List<Badge>)) {

			print ("SpawnObjects Badges Inside");

			badgeList = param as List<Badge>;

		}

		LoadMore ();
		DoneSpawning ();
	}


	public override void  LoadMore ()
	{
		base.LoadMore ();
		// Invoke with zero delay runs spawn later rather than now, so DoneSpawning in SpawnObjects
		// runs before these badges exist.
		Invoke ("spawn", 0f);
	}

	void spawn ()
	{
		// An object is made only while amountSpawnedIndex is below both amountOfObjectsToSpawn and
		// the list size: with 12 to spawn and 5 badges, five appear.
		for (int numOfItems = 0; numOfItems < amountOfObjectsToSpawn; numOfItems++) {
			if (amountSpawnedIndex < amountOfObjectsToSpawn) {
				if (amountSpawnedIndex < badgeList.Count) {

					GameObject go = Instantiate (goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
					BadgeObject badge = go.GetComponent<BadgeObject> ();


					badge.Initialize (badgeList [amountSpawnedIndex]);

					// Setting Parent as Scrollbar
					go.transform.SetParent (pageObject.transform);

					RectTransform rtPack = go.GetComponent<RectTransform> ();
					rtPack.localScale = new Vector3 (1f, 1f, 1f);

					amountSpawnedIndex++;
				}


			}

		}

		pagesSpawnedIndex++;
	}
}
