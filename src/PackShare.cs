/*
 * Dims or lights one pack on a share screen by whether it is on the wish list or in the
 * collection, whichever the share screen's title names. On enable it looks up its Product by the
 * GameObject's name, applies the current title at once, and then follows title changes through
 * Share's delegate until it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackShare : PackObject
{
	public GameObject goOn;
	public GameObject goOff;
	public Text numberText;


	void OnEnable()
	{
		if (ProductManager.PM == null)
			return;

		if (Share.S == null)
			return;

		myPack = ProductManager.PM.GetPackByNumber(gameObject.name);
		SwitchShare(Share.S.titleText.text);

		Share.S.dOnSwitchShareType += SwitchShare;
	}

	void OnDisable()
	{
		if (Share.S != null)
			Share.S.dOnSwitchShareType -= SwitchShare;
	}

	void SwitchShare(string s)
	{
		// Titles other than these two leave the tile unchanged. A pack not in the named list is
		// drawn at 35% alpha with the off marker shown.
		switch (s)
		{
		case "MY WISH LIST":
			bool bWish = myPack.bWishlist;

			if (bWish == false)
			{
				productText.color = new Color (1f, 1f, 1f, 0.35f);
				numberText.color = new Color (1f, 1f, 1f, 0.35f);
				goOn.SetActive (false);
				goOff.SetActive (true);
			}

			if (bWish == true)
			{
				productText.color = new Color (1f, 1f, 1f, 1f);
				numberText.color = new Color (1f, 1f, 1f, 1f);
				goOn.SetActive (true);
				goOff.SetActive (false);
			}
			break;

		case "MY COLLECTION":
			bool bCollect = myPack.bCollected;

			if (bCollect == false)
			{						
				productText.color = new Color (1f, 1f, 1f, 0.35f);
				numberText.color = new Color (1f, 1f, 1f, 0.35f);
				goOn.SetActive (false);
				goOff.SetActive (true);
			}

			if (bCollect == true)
			{						
				productText.color = new Color (1f, 1f, 1f, 1f);
				numberText.color = new Color (1f, 1f, 1f, 1f);
				goOn.SetActive (true);
				goOff.SetActive (false);
			}
			break;
		}
	}
}
