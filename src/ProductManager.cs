/*
 * Holds the product catalogue and keeps each product's collected and wish-list flags in step with
 * PlayerPrefs, under the keys Number + "Collection" and Number + "Wishlist". OnEnable reads those
 * keys into the Product objects. The add and remove methods find the catalogue entry with the same
 * Number, write its key and set its flag. The query methods then filter the in-memory flags by
 * collection, wish list, series or pack type. Other scripts reach it through the static PM set in
 * Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProductManager : MonoBehaviour
{
    public static ProductManager PM;

    public Product[] products; 
    public Product[] starterPackCharacters; 

	public bool bDeleteAllPrefs;

    void Awake()
    {
        PM = this;
    }

    void OnEnable()
	{	
		// In a debug build with bDeleteAllPrefs set, every saved preference is wiped before
		// loading, so all flags read as false.
		if (Debug.isDebugBuild)
		{
			if (bDeleteAllPrefs == true)
			{
				PlayerPrefs.DeleteAll();
			}
		}

        foreach (Product p in products)
        {            
            // A missing key reads as 0, so an unseen product starts uncollected; values other than
            // 0 or 1 leave the flag as it was.
            switch (PlayerPrefs.GetInt(p.Number + "Collection"))
            {
                case 0: p.bCollected = false; break;
                case 1: p.bCollected = true; break;
            }

            switch (PlayerPrefs.GetInt(p.Number + "Wishlist"))
            {
                case 0: p.bWishlist = false; break;
                case 1: p.bWishlist = true; break;
            }
        }
    }

    public void DebugAllCollectionOn()
    {
        // Only the in-memory flags change and nothing is written to PlayerPrefs, so the next
        // OnEnable restores the saved state.
        if (Debug.isDebugBuild)
        {
            foreach (Product p in products)
            {
                p.bCollected = true;
                p.bWishlist = true;
            }
        }
    }

    // MyCollection
    public bool AddItemToCollection(Product myPack)
    {
		print ("myPack.numer = " + myPack.Number);

        foreach (Product p in products)
        {
            // Matching is by Number, so a copy of a product works as well as the catalogue
            // instance. True means an entry was found and saved.
            if (p.Number == myPack.Number)
            {
				print ("found pack numer = " + p.Number);
                PlayerPrefs.SetInt(p.Number + "Collection", 1);
                p.bCollected = true;
                return true;
            }
        }
        return false;
    }

	// MyCollection
	public bool RemoveItemFromCollection(Product myPack)
	{
		foreach (Product p in products)
		{
			if (p.Number == myPack.Number)
			{
				PlayerPrefs.SetInt(p.Number + "Collection", 0);
				p.bCollected = false;

				// The passed object is cleared too, since it may be a separate instance from the
				// catalogue entry.
				myPack.bCollected = false;

				// Returns false once the entry is found and cleared, and true when no entry has
				// that Number.
				return false;
			}
		}
		return true;
	}

    // Wishlist
    public bool AddItemToWishlist(Product myPack)
    {
        foreach (Product p in products)
        {
            if (p.Number == myPack.Number)
            {            
                PlayerPrefs.SetInt(p.Number + "Wishlist", 1);
                p.bWishlist = true;
                return true;
            }
        }
        return false;
    }

	// Wishlist
	public bool RemoveItemFromWishlist(Product myPack)
	{
		foreach (Product p in products)
		{
			if (p.Number == myPack.Number)
			{
				PlayerPrefs.SetInt(p.Number + "Wishlist", 0);
				p.bWishlist = false;
				// As with the collection, false signals that the entry was found and removed.
				return false;
			}
		}
		return true;
	}

    public IList<Product> GetMyCollection()
    {
        IList<Product> collections = new List<Product>();

        foreach (Product p in products)
        {
            if (p.bCollected)
            {
                collections.Add(p);
            }
        }

        return collections;
    }

	public IList<Product> GetMyCollection(Series series)
	{
		IList<Product> collections = new List<Product>();

		foreach (Product p in products)
		{
			if (p.bCollected && p.series == series)
			{
				collections.Add(p);
			}
		}

		return collections;
	}

    public int GetCollectionAmount()
    {
        int amount = 0;

        foreach (Product p in products)
        {
            if (p.bCollected)
            {
                amount += 1;
            }
        }

        return amount;
    }

	public int GetCollectionAmount(Series series)
	{
		int amount = 0;

		foreach (Product p in products)
		{
			if (p.bCollected && p.series == series)
			{
				amount += 1;
			}
		}

		return amount;
	}

	public int GetTotalAmount(Series series)
	{
		int amount = 0;

		foreach (Product p in products)
		{
			if (p.series == series)
			{
				amount += 1;
			}
		}

		return amount;
	}

    public float GetCollectionPercentage()
    {
        float amount = 0;

        foreach (Product p in products)
        {
            if (p.bCollected)
            {
                amount += 1;
            }
        }

        // Float division gives a fraction, not a percent: 3 collected of 12 returns 0.25. An empty
        // catalogue gives NaN.
        return amount / products.Length;
    }

    public IList<Product> GetMyWishlist()
    {
        IList<Product> wishlist = new List<Product>();

        foreach (Product p in products)
        {
            if (p.bWishlist)
            {
                wishlist.Add(p);
            }
        }

        return wishlist;
    }

	public IList<Product> GetMyWishlist(Series series)
	{
		IList<Product> wishlist = new List<Product>();

		foreach (Product p in products)
		{
			if (p.bWishlist && p.series == series)
			{
				wishlist.Add(p);
			}
		}

		return wishlist;
	}

    public int GetWishlistAmount()
    {
        int amount = 0;

        foreach (Product p in products)
        {
            if (p.bWishlist)
            {
                amount += 1;
            }
        }

        return amount;
    }

    public IList<Product> GetPackByType(Pack packType)
    {
        IList<Product> packs = new List<Product>();

        foreach (Product p in products)
        {
            if (p.PackType == packType)
            {
                packs.Add(p);
            }
        }

        return packs;
    }

    public Product GetPackByNumber(string productNumber)
    {
        // If no product matches, a fresh empty Product is returned rather than null. With
        // duplicate numbers, the last match wins.
        Product returnProduct = new Product();

        foreach (Product p in products)
        {
            if (p.Number == productNumber)
            {
                returnProduct = p;
            }
        }

        return returnProduct;
    }

	public Product GetPackByCharacterName(string characterName)
	{
		Product returnProduct = new Product();

		foreach (Product p in products)
		{
			foreach(string s in p.characters)
			{
				// The comparison ignores case through ToUpper on both sides, and the last product
				// containing the name wins.
				if (s.ToUpper() == characterName.ToUpper())
				{
					returnProduct = p;
				}
			}
		}

		return returnProduct;
	}
    
	public IList<Product> GetPackBySeries(Series seriesType)
	{
		IList<Product> packs = new List<Product>();

		foreach (Product p in products)
		{
			if (p.series == seriesType)
			{
				packs.Add(p);
			}
		}

		// starter pack characters are left out of the packs page
		if (MenuStates.MS.currentState != MenuState.Packs)
		{
			foreach (Product p in starterPackCharacters)
			{            
				if (p.series == seriesType)
				{
					packs.Add(p);
				}
			}
		}

		return packs;
	}    
}
