/*
 * Switches between the populated and empty versions of the collection and wishlist panels, and
 * shows or hides the share button, depending on whether ProductManager.PM returns any items. This
 * runs on every enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NoPacksSwitch : MonoBehaviour
{
    public GameObject goPacksCollection;
    public GameObject goNoPacksCollection;
    public GameObject goPacksWishlist;
    public GameObject goNoPacksWishlist;

    public bool bCollection;
    public bool bWishlist;

    public ShowUI shareButtonUI;

    IList<Product> packList = new List<Product>();

    private void OnEnable()
    {
        if (ProductManager.PM == null) { return; }

        // The collection is fetched even when only bWishlist is set; the wishlist branch then
        // replaces it.
        packList = ProductManager.PM.GetMyCollection();
        if (bCollection)
        {
            if (packList.Count == 0)
            {
                shareButtonUI.Hide();
                goNoPacksCollection.SetActive(true);
                goPacksCollection.SetActive(false);
            }

            if (packList.Count > 0)
            {
                shareButtonUI.Show();
                goNoPacksCollection.SetActive(false);
                goPacksCollection.SetActive(true);
            }
        }

        // With both flags set, the wishlist result decides the share button last and overrides the
        // collection's choice.
        if (bWishlist)
        {
            packList = ProductManager.PM.GetMyWishlist();
            if (packList.Count == 0)
            {
                shareButtonUI.Hide();
                goNoPacksWishlist.SetActive(true);
                goPacksWishlist.SetActive(false);
            }

            if (packList.Count > 0)
            {
                shareButtonUI.Show();
                goNoPacksWishlist.SetActive(false);
                goPacksWishlist.SetActive(true);
            }
        }
    }

}
