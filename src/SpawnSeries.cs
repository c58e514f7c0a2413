/*
 * Spawns SeriesObject items from a List<Series> onto pageObject, one batch per LoadMore through a
 * zero-delay Invoke; items for Series.None destroy themselves during Initialize.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnSeries : Spawner
{
	IList<Series> seriesList = new List<Series> ();

	public override void SpawnObjects<T> (IList<T> param)
	{
		base.SpawnObjects (param);


		if (param.GetType () == typeof(List<Series>)) {
			
			seriesList = param as List<Series>;

		}

		LoadMore ();
		DoneSpawning ();
	}

	public override void LoadMore ()
	{
		base.LoadMore ();
		Invoke ("spawn", 0f);
	}

	void spawn ()
	{
		for (int numOfItems = 0; numOfItems < amountOfObjectsToSpawn; numOfItems++) {
			if (amountSpawnedIndex < amountOfObjectsToSpawn) {
				if (amountSpawnedIndex < seriesList.Count) {

					GameObject go = Instantiate (goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
					// mySeries must be set before Initialize, which reads it to load the sprite
					// and name.
					go.GetComponent<SeriesObject> ().mySeries = seriesList [amountSpawnedIndex];
					go.GetComponent<SeriesObject> ().Initialize ();

					// Setting Parent as Scrollbar
					go.transform.SetParent (pageObject.transform);
			
					RectTransform rtPack = go.GetComponent<RectTransform> ();
					rtPack.localScale = new Vector3 (1f, 1f, 1f);

					amountSpawnedIndex++;
				}


			}

		}

		// Keep 1 page for seires
		if (pagesSpawnedIndex < pages) {
			// Caps pagesSpawnedIndex at pages, so extra LoadMore calls past the last page leave it
			// unchanged.
			pagesSpawnedIndex++;
		}
	}
}
