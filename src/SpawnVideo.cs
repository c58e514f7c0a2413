/*
 * Fills the paged grid from Spawner with video tiles. SpawnObjects runs the base page-position
 * setup and keeps the list only if it is exactly a List<Video>. It then opens the first page
 * through LoadMore and signals completion. Each later LoadMore adds a page, and the deferred spawn
 * fills it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SpawnVideo : Spawner
{

    IList<Video> videoList = new List<Video>();


    public override void SpawnObjects<T>(IList<T> param)
    {
        base.SpawnObjects(param);

        // An exact type match is needed, so other IList implementations, such as arrays, leave the
        // previous videoList in place.
        if (param.GetType() == typeof(List<Video>))
        {
            videoList = param as List<Video>;
        }
        LoadMore();
        DoneSpawning();
    }

    public override void LoadMore()
    {
        base.LoadMore();
        // Spawning is deferred through Invoke rather than called directly, so it runs after the
        // page object is set up.
        Invoke("spawn", 0);
    }

    void spawn()
    {
        for (int i = 0; i < amountOfObjectsToSpawn; i++)
        {
            // Both counters are cumulative across pages, so each pass adds at most one page's
            // worth of tiles and stops at the end of the list.
            if ((amountSpawnedIndex < amountOfObjectsToSpawn) && (amountSpawnedIndex < videoList.Count))
            {
                //spawn Object
                GameObject temp = Instantiate(goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;

                //send object custom data
                temp.GetComponent<VideoObject>().myVideo = videoList[amountSpawnedIndex];

                //initialize any images
                temp.GetComponent<VideoObject>().Initialize();

                temp.transform.SetParent(pageObject.transform);

                RectTransform rtTemp = temp.GetComponent<RectTransform>();
                rtTemp.localScale = new Vector3(1f, 1f, 1f);

                //spawn object counter
                amountSpawnedIndex++;
            }
        }

        pagesSpawnedIndex++;
    }
}
