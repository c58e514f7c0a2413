/*
 * Builds all product boxes at once in a grid of pages, filling each page column by column. It
 * stores each object in goListOfObjects and calls DoneSpawning at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnBox : Spawner
{
	public override void SpawnObjects<T> (IList<T> param)
	{
		base.SpawnObjects (param);
		print ("SpawnObject Box");

		int iPackCount = 0;



		for (int page = 0; page < pages; page++) {

			for (int x = 1; x < numOfSpawnedObjectsPerPageX + 1; x++) {
				for (int y = 1; y < numOfSpawnedObjectsPerPageY + 1; y++) {

					if (iPackCount < amountOfObjectsToSpawn) {


						GameObject go = Instantiate (goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;


						// BoxObject gets its product only when param is exactly a List<Product>;
						// otherwise the box is placed without being initialised.
						if (param.GetType () == typeof(List<Product>)) {

							print ("SpawnObject Box Inside");
							IList<Product> productList = param as List<Product>;

							go.GetComponent<BoxObject> ().myPack = productList [iPackCount];

							// Set Name, Cost and Image, etc
							go.GetComponent<BoxObject> ().Initialize ();
						}



						// goListOfObjects must hold at least amountOfObjectsToSpawn slots.
						goListOfObjects [iPackCount] = go;

						// Setting Parent as Scrollbar
						go.transform.parent = transform;


						RectTransform rtPack = go.GetComponent<RectTransform> ();

						// Calculating position and place onto page
						float counterX = -screenWidth * pages / 2 + screenWidth * page;
						float widthPerButton = screenWidth / (numOfSpawnedObjectsPerPageX + 1);
						float heightPerButton = screenHeight / (numOfSpawnedObjectsPerPageY + 1);

						// Pages sit side by side centred on zero. With screenWidth 1200, pages 2
						// and X 3, page 0 starts at -1200 and steps are 300 wide, so x=1 lands at
						// -900; with screenHeight 900 and Y 2, rows sit at 150 and -150.
						float iButtonPosX = counterX + widthPerButton * x;
						float iButtonPosY = (screenHeight / 2) - heightPerButton * y;


						rtPack.anchoredPosition = new Vector2 (iButtonPosX, iButtonPosY);
						rtPack.localScale = new Vector3 (1f, 1f, 1f);

						iPackCount++;


					}
				}
			}
		}

		DoneSpawning ();
	}
}
