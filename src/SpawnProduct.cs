/*
 * Spawns PackObject items for a List<Product> onto pageObject. Each LoadMore schedules one batch
 * through a zero-delay Invoke and stamps each product with the current page index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SpawnProduct : Spawner
{
	
	IList<Product> productList = new List<Product> ();


	public override void SpawnObjects<T> (IList<T> param)
	{
		base.SpawnObjects (param);


		// A list of any other type leaves productList as it was.
		if (param.GetType () == typeof(List<Product>)) {

			productList = param as List<Product>;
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
		// amountSpawnedIndex carries over across calls; an item is made only while it is below
		// both amountOfObjectsToSpawn and productList.Count.
		for (int numOfItems = 0; numOfItems < amountOfObjectsToSpawn; numOfItems++) {
			if (amountSpawnedIndex < amountOfObjectsToSpawn) {
				if (amountSpawnedIndex < productList.Count) {

					GameObject go = Instantiate (goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;

					PackObject packObj = go.GetComponent<PackObject> ();
					packObj.Initialize (productList [amountSpawnedIndex]);

					packObj.myPack.PageImOn = pagesSpawnedIndex;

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
