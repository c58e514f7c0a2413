/*
 * Places one Image per sprite from a List<Sprite> immediately, page by page, parented to this
 * transform and stored in goListOfObjects, then calls DoneSpawning.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class SpawnScreenShot : Spawner
{
	IList<Sprite> screenShotList = new List<Sprite> ();

	public override void SpawnObjects<T> (IList<T> param)
	{
		base.SpawnObjects (param);

		if (param.GetType () == typeof(List<Sprite>)) {
			screenShotList = param as List<Sprite>;
		} 

		Load ();
		DoneSpawning ();
	}

	public void Load ()
	{

		for (int page = 0; page < pages; page++) {
			for (int x = 0; x < numOfSpawnedObjectsPerPageX; x++) {
				for (int y = 1; y < numOfSpawnedObjectsPerPageY + 1; y++) {
					// Stops creating once every sprite is used, though the loops still run through
					// all pages and pagesSpawnedIndex still advances once per page.
					if(amountSpawnedIndex < screenShotList.Count){
						GameObject go = Instantiate (goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
						go.GetComponent<Image>().sprite = screenShotList[amountSpawnedIndex];

						goListOfObjects [amountSpawnedIndex] = go;

						// Setting Parent as Scrollbar
						go.transform.parent = transform;


						RectTransform rtPack = go.GetComponent<RectTransform> ();

						// Placement follows pagesSpawnedIndex, half a screen into the page: with
						// screenWidth 1200 and pages 2, page 0 items land at -600; rows step down
						// by screenHeight/(Y+1).
						float counterX = -screenWidth * pages / 2 + screenWidth * pagesSpawnedIndex;
						float widthPerButton = screenWidth / 2;
						float heightPerButton = screenHeight / (numOfSpawnedObjectsPerPageY + 1);

						float iButtonPosX = counterX + widthPerButton;
						float iButtonPosY = (screenHeight / 2) - heightPerButton * y;
						rtPack.anchoredPosition = new Vector2 (iButtonPosX, iButtonPosY);


						rtPack.localScale = new Vector3 (1f, 1f, 1f);
						amountSpawnedIndex++;

					}
				}
			}
			pagesSpawnedIndex++;
		}
	}
}
