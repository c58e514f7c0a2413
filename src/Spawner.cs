/*
 * Lays out items as a row of screen-wide grid pages. StartSpawn works out the page count and
 * widens this RectTransform to hold them, then calls SpawnObjects. The base SpawnObjects fills
 * normalized page positions, and subclasses create the items. LoadMore adds one configured page
 * object and raises the cumulative item target. Subclasses then fill that page using
 * pagesSpawnedIndex and amountSpawnedIndex. DoneSpawning defers its notification to MenuStates and
 * dOnDoneSpawning. ClearSpawnedObejcts resets the counters and destroys the pages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Spawner : MonoBehaviour
{
    public delegate void DOnDoneSpawning();
    public DOnDoneSpawning dOnDoneSpawning;

    //screen size
    public RectTransform rtScreenSize;
    public float screenWidth;
    public float screenHeight;

    //current amount of screens/panels
    public float pages;

    //number of spawned total prefabs
    public int amountOfObjectsToSpawn;

    //number of spawned prefabs on each page in cell data, grid x & grid y

    public int numOfSpawnedObjectsPerPageX;
    public int numOfSpawnedObjectsPerPageY;

    public GameObject goSpawnObject;
    public GameObject goPage;

    public GameObject pageObject;
    public GameObject[] goListOfObjects;

    public bool bKeepScreenPosition;

    public Vector2[] pagePositions;

    public int pagesSpawnedIndex;
    public int amountSpawnedIndex;

    //Cell Data
    public Vector2 spacing;
    public bool bUseRectHeight;
    public bool bUseCellHeight;
    public bool bSingleRow;

    //Padding data
    public int leftPadding;
    public int rightPadding;
    public int topPadding;
    public int bottomPadding;

    public bool bDontSpawnPages;
    public bool bDontClearLoadedPages;

    public void StartSpawn<T>(IList<T> param)
    {
        // The product is stored as a float so the division below is not truncated. For example, 10
        // items on a 3x2 grid gives 10 / 6 = 1.67, which Ceil rounds up to 2 pages.
        float tempTotal = numOfSpawnedObjectsPerPageX * numOfSpawnedObjectsPerPageY;

        pages = Mathf.Ceil(param.Count / tempTotal);

        screenWidth = rtScreenSize.rect.width;
        screenHeight = rtScreenSize.rect.height;

        RectTransform sizeRect = GetComponent<RectTransform>();
        // The container is one screen wide per page.
        sizeRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, screenWidth * pages);
        sizeRect.anchoredPosition = new Vector2(screenWidth, 0);
        if (bKeepScreenPosition)
        {
            sizeRect.anchoredPosition = new Vector2(0, 0);
        }

        SpawnObjects(param);
    }

    public virtual void SpawnObjects<T>(IList<T> param)
    {
        // This spacing spreads the page positions from 0 to 1: three pages give 0, 0.5 and 1. With
        // one page the divisor is zero, and the branch below sets 0 instead of using the result.
        float tempAlpha = 1f / (pages - 1);

        for (int i = 0; i < pages; i++)
        {
            if (pages == 1)
            {
                pagePositions[i] = new Vector2(0f, 0);
            }
            else
            {
                pagePositions[i] = new Vector2(tempAlpha * i, 0);
            }
        }

        // One extra slot past the last page is written, so pagePositions must hold at least pages
        // + 1 entries.
        pagePositions[(int)(pages)] = new Vector2(2, 0);
    }

    public virtual void LoadMore()
    {
        // Every page has already been added, so there is nothing more to load.
        if (pagesSpawnedIndex >= pages)
        {
            return;
        }

        print("LoadMore()");

        // A running total, not a per-page count; subclasses spawn until amountSpawnedIndex reaches
        // it.
        amountOfObjectsToSpawn += numOfSpawnedObjectsPerPageX * numOfSpawnedObjectsPerPageY;

        //don't spawn empty pages?
        if (!bDontSpawnPages)
        {
            //spawn object
            pageObject = Instantiate(goPage, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
            // Pages are stored by index so ClearSpawnedObejcts can destroy them; the array needs
            // at least one slot per page.
            goListOfObjects[pagesSpawnedIndex] = pageObject;

            //cell data
            DynamicCellSize cellSize = pageObject.GetComponent<DynamicCellSize>();
            cellSize.horizontalAmount = numOfSpawnedObjectsPerPageX;
            cellSize.verticalAmount = numOfSpawnedObjectsPerPageY;
            cellSize.spacing = spacing;
            cellSize.bUseRectHeight = bUseRectHeight;
            cellSize.bUseCellHeight = bUseCellHeight;
            cellSize.bSingleRow = bSingleRow;

            //padding data
            cellSize.gridLayoutGroup.padding.left = leftPadding;
            cellSize.gridLayoutGroup.padding.right = rightPadding;
            cellSize.gridLayoutGroup.padding.top = topPadding;
            cellSize.gridLayoutGroup.padding.bottom = bottomPadding;

            pageObject.transform.SetParent(transform);

            //grid size and positions
            RectTransform tempRect = pageObject.GetComponent<RectTransform>();

            // Centres each page in its own screen-wide slot. With screenWidth 1000 and 3 pages,
            // index 0 gives -1500 + 0 + 500 = -1000, index 1 gives 0 and index 2 gives 1000.
            float tempPages = -screenWidth * pages / 2 + (screenWidth * pagesSpawnedIndex);
            float sPos = tempPages + (screenWidth / 2);

            tempRect.anchoredPosition = new Vector2(sPos, 0);
            tempRect.sizeDelta = new Vector2(screenWidth, screenHeight);
            tempRect.localScale = new Vector3(1, 1, 1);
        }
    }

    public void DoneSpawning()
    {
        // The notification is deferred through Invoke rather than sent immediately.
        Invoke("WaitDoneSpawning", 0);
    }

    void WaitDoneSpawning()
    {
        // tell menu manager to reactivate click receivers
        MenuStates.MS.AfterLoad();

        if(dOnDoneSpawning != null)
        {
            dOnDoneSpawning();
        }
    }

    public void ClearSpawnedObejcts()
    {
        // With this flag set, the counters and pages are kept as they are.
        if(bDontClearLoadedPages)
        {
            return;
        }
        
        pagesSpawnedIndex = 0;
        amountSpawnedIndex = 0;

        amountOfObjectsToSpawn = 0;

        // Destroyed entries stay in the array; Unity's overloaded null test treats them as null on
        // later passes.
        for (int i = 0; i < goListOfObjects.Length; i++)
        {
            if (goListOfObjects[i] != null)
            {
                Destroy(goListOfObjects[i]);
            }
        }
    }
}
