/*
 * Spawns PackObject items for a product list onto pageObject, either in batches or every page at
 * once when PageScroll.ShowItemNumber is set. Each product is tagged with the page it was placed
 * on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnFullScreenProduct : Spawner
{
	IList<Product> productList = new List<Product> ();

	public override void SpawnObjects<T> (IList<T> param)
	{
		base.SpawnObjects (param);


		if (param.GetType () == typeof(List<Product>)) {
			productList = param as List<Product>;
		}


		// With no item number, one batch is scheduled as usual; otherwise LoadAll spawns every
		// page immediately, so all items exist when DoneSpawning runs.
		if (PageScroll.ShowItemNumber == string.Empty) {
			LoadMore ();
			DoneSpawning ();
		} 



		if (PageScroll.ShowItemNumber != string.Empty) {
			LoadAll ();
		}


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
				if (amountSpawnedIndex < productList.Count) {

					GameObject go = Instantiate (goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
					go.GetComponent<PackObject> ().Initialize (productList [amountSpawnedIndex]);
					// PageImOn records pagesSpawnedIndex before spawn advances it at the end.
					go.GetComponent<PackObject>().myPack.PageImOn = pagesSpawnedIndex;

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

	public void LoadAll ()
	{
		// Calls spawn directly, not through Invoke, running base.LoadMore before each page's pass.
		for (int loadAllNumOfPages = 0; loadAllNumOfPages < pages; loadAllNumOfPages++) {
			base.LoadMore ();
			spawn ();

		}


		DoneSpawning ();
	}
}
