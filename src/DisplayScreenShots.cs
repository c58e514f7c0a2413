/*
 * Gathers up to ten sprites for one product from Resources and shows them on a paged spawner.
 * LoadImages clears the previous set, then probes indices 0 to 9 in either the screenshot folder
 * or the build folder and keeps each sprite that loads. The spawn itself happens in OnEnable, so
 * LoadImages must run before the object is enabled for new images to appear. DSS exposes the last
 * awakened instance, and GoToBuildInstructions opens the stored product's link.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisplayScreenShots : MonoBehaviour
{
    public static DisplayScreenShots DSS;
    public Product currentPack;
    public Spawner SP;
    public PageView PV;
    public PageScroll PS;
    public GameObject goBuildInstructionsButton;

    IList<Sprite> screenShotList = new List<Sprite>();

    void Awake()
    {
        DSS = this;
    }

    public void LoadImages(Product myPack, bool buildRebuild)
    {
        currentPack = myPack;

        ClearPackList();

        print("LoadImages = " + myPack.Number + " " + buildRebuild);

        // Example: product number 42 in build mode tries Build_Rebuild/42_0 through
        // Build_Rebuild/42_9; missing indices are skipped, so a gap does not end the scan.
        for (int i = 0; i < 10; i++)
        {
            if (!buildRebuild)
            {
                Sprite img = Resources.Load<Sprite>("ScreenShots/" + myPack.Number + "_" + i);
                if (img != null)
                {
                    print("found = " + myPack.Number + "_" + i);
                    screenShotList.Add(img);
                }
            }
            else if (buildRebuild == true)
            {
                Sprite img = Resources.Load<Sprite>("Build_Rebuild/" + myPack.Number + "_" + i);
                if (img != null)
                {
                    print("build_rebuild found = " + myPack.Number + "_" + i);
                    screenShotList.Add(img);
                }

                // The button is touched only in build mode and is set on each of the ten passes
                // with the same result; a null link is not equal to String.Empty, so it shows the
                // button.
                if (myPack.buildInstructions == String.Empty)
                {
                    goBuildInstructionsButton.SetActive(false);
                }

                if (myPack.buildInstructions != String.Empty)
                {
                    goBuildInstructionsButton.SetActive(true);
                }
            }
        }

        
    }

    public void OnEnable()
    {
        // Spawning happens before the manager check, so screenshots appear even when
        // ProductManager.PM is absent; only the page view and scrolling depend on it.
        SP.StartSpawn(screenShotList);
        if (ProductManager.PM == null) { return; }

        if (PV != null) { PV.StartView((int)SP.pages); }

        // The handler is added without being removed first, so the removal in OnDisable is what
        // keeps repeated enables to one subscription.
        if (PS != null) { PS.dOnChangePage += LoadMore; }
    }

    private void OnDisable()
    {
        PS.dOnChangePage -= LoadMore;
    }
    void LoadMore(int page)
    {
        SP.LoadMore();
    }

    public void GoToBuildInstructions()
    {
        print("GoToBuildInstructions");
        LeavingApp.LA.GoToThisURL(currentPack.buildInstructions);
    }

    void ClearPackList()
    {
        if (SP != null) { SP.ClearSpawnedObejcts(); }
        if (PV != null) { PV.ClearIcons(); }
        screenShotList.Clear();
    }

}
