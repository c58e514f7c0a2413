/*
 * Fills a paged product grid from ProductManager.PM with either the collection, plus a progress
 * bar of owned against total, or the wishlist, depending on which flag is set. NormalDisplay runs
 * on every enable. It clears the spawned items, page icons and list, then has SpawnProduct spawn
 * the new list and PageView build its page icons. It subscribes LoadMore to page changes and
 * FilterBySeries to the filter menu, removing each handler first so repeated enables keep one
 * subscription; OnDisable removes both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DisplayProduct : MonoBehaviour
{
    public Text tPackTypeName;
    public SpawnProduct SP;
    public PageView PV;
    public ProgressBar PB;
    public PageScroll PS;
    public ShowAllMenu showAllMenu;

    public bool bCollection;
    public bool bWishlist;

    public GameObject goLeftButton;
    public GameObject goRightButton;

    IList<Product> packList = new List<Product>();

    private void OnEnable()
    {
        NormalDisplay();
    }

    public void NormalDisplay()
    {
        if (ProductManager.PM == null) { return; }

        ClearPackList();        

        // With both flags set, the wishlist spawns after the collection with no ClearPackList in
        // between, and packList ends up holding the wishlist.
        if (bCollection)
        {
            packList = ProductManager.PM.GetMyCollection();
            SP.StartSpawn(packList);
            if (PB != null) { PB.SetProgress(ProductManager.PM.GetCollectionPercentage()); }
            int collectionAmount = ProductManager.PM.GetCollectionAmount();
            // The total is the length of the whole product array, whereas the filtered path asks
            // GetTotalAmount for the chosen series.
            int total = ProductManager.PM.products.Length;
            if (PB != null) { PB.SetProgressText(collectionAmount, total); }
        }

        if (bWishlist)
        {
            packList = ProductManager.PM.GetMyWishlist();
            SP.StartSpawn(packList);
        }

        // The arrows hide only when exactly one item is listed; zero or several items show both.
        ShowArrowsCheck();
        if (PV != null) { PV.StartView((int)SP.pages); }

        if (PS != null) { PS.dOnChangePage -= LoadMore; PS.dOnChangePage += LoadMore; }
        if (showAllMenu != null) { showAllMenu.dOnFilterChanged -= FilterBySeries; showAllMenu.dOnFilterChanged += FilterBySeries; }
    }

    public void ShowArrowsCheck()
    {
        if (packList.Count == 1)
        {
            goLeftButton.SetActive(false);
            goRightButton.SetActive(false);

        }

        if (packList.Count != 1)
        {
            goLeftButton.SetActive(true);
            goRightButton.SetActive(true);
        }
    }
    public void FilterBySeries(Series series)
    {
        // Series.All falls back to the unfiltered path, which also re-subscribes the handlers and
        // re-checks the arrows; the filtered path below does neither.
        if (series == Series.All)
        {
            NormalDisplay();
            return;
        }

        ClearPackList(); 
        
        if (bCollection)
        {
            packList = ProductManager.PM.GetMyCollection(series);
            SP.StartSpawn(packList);
            
            // The bar fill uses the overall percentage, while the text below uses counts for the
            // chosen series only.
            if (PB != null) { PB.SetProgress(ProductManager.PM.GetCollectionPercentage()); }
            int collectionAmount = ProductManager.PM.GetCollectionAmount(series);
            int total = ProductManager.PM.GetTotalAmount(series);
            if (PB != null) { PB.SetProgressText(collectionAmount, total); }
        }

        if (bWishlist)
        {
            packList = ProductManager.PM.GetMyWishlist(series);
            SP.StartSpawn(packList);
        }

        if (PV != null) { PV.StartView((int)SP.pages); }
    }

    private void OnDisable()
    {
        if (PS != null) { PS.dOnChangePage -= LoadMore; }
        if (showAllMenu != null) { showAllMenu.dOnFilterChanged -= FilterBySeries; }
    }
    void LoadMore(int page)
    {
        SP.LoadMore();
    }

    void ClearPackList()
    {
        if (SP != null) { SP.ClearSpawnedObejcts(); }
        if (PV != null) { PV.ClearIcons(); }
        packList.Clear();
    }

}
