/*
 * Reuses the pack card on the share screen: it loads its own pack by characterName when enabled,
 * labels it with type and number, and dims or brightens the logo, label and portraits as the share
 * screen switches between collection and wishlist. A portrait is drawn at full opacity only when
 * the pack is in the selected list.
 */
using UnityEngine; using System.Collections;
using UnityEngine.UI;

public class PackAllFiguresShare : PackAllFigures 
{
	/// <summary>
	/// Unity calls this method instead of the base class's private OnEnable, so the language and
	/// visibility subscriptions there are not made for this component.
	/// </summary>
	void OnEnable()
	{
		if(ProductManager.PM != null)
		{
			// The pack is found by the characterName set on the component, and not passed in from
			// outside.
			myPack = ProductManager.PM.GetPackByCharacterName(characterName);
			Initialize(myPack);
		}

		// Subscription is skipped when Share.S is missing, and so is OnDisable's unsubscription.
		if(Share.S != null)
		{
			Share.S.dOnSwitchShareType += ChangeShareType;
		}
	}

	void OnDisable()
	{
		if(Share.S != null)
			Share.S.dOnSwitchShareType -= ChangeShareType;
	}

	public override void Initialize(Product newPack)
	{
		base.Initialize(newPack);

		// For example, a Level pack numbered "12" reads "Level Pack 12", with the type name kept
		// in its original case.
		productText.text = ("") + myPack.PackType.ToString() + " Pack " + myPack.Number;
		logoImage.sprite = Resources.Load<Sprite>("Logos/" + myPack.series.ToString());
	}

	/// <summary>
	/// Matching ignores case, and any type other than collection or wishlist changes nothing.
	/// </summary>
	public void ChangeShareType(string type)
	{
		switch(type.ToUpper())
		{
			case "COLLECTION":
			if(!myPack.bCollected)
			{
				// Alpha 0.25 dims items not in the list; every slot is tinted, including hidden
				// ones.
				logoImage.color = new Color(1.00f, 1.00f, 1.00f, 0.25f);
				productText.color = new Color(1.00f, 1.00f, 1.00f, 0.25f);
			}
			else
			if(myPack.bCollected == true)
			{
				logoImage.color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
				productText.color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
			}

			for(int i = 0; i < characterSet2.Length; i++)
			{
				if(!myPack.bCollected)
				{
					characterSet2[i].color = new Color(1.00f, 1.00f, 1.00f, 0.25f);
				}
				else
				if(myPack.bCollected == true)
				{
					characterSet2[i].color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
				}
			}
				
			for(int i = 0; i < characterSet3.Length; i++)
			{
				if(!myPack.bCollected)
				{
					characterSet3[i].color = new Color(1.00f, 1.00f, 1.00f, 0.25f);
				}
				else
				if(myPack.bCollected == true)
				{
					characterSet3[i].color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
				}
			}

			for(int i = 0; i < characterSet4.Length; i++)
			{
				if(!myPack.bCollected)
				{
					characterSet4[i].color = new Color(1.00f, 1.00f, 1.00f, 0.25f);
				}
				else
				if(myPack.bCollected == true)
				{
					characterSet4[i].color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
				}
			}
				break;

			case "WISHLIST":
			if(!myPack.bWishlist)
			{
				logoImage.color = new Color(1.00f, 1.00f, 1.00f, 0.25f);
				productText.color = new Color(1.00f, 1.00f, 1.00f, 0.25f);
			}
			else
			if(myPack.bWishlist == true)
			{
				logoImage.color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
				productText.color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
			}


			for(int i = 0; i < characterSet2.Length; i++)
			{
				if(!myPack.bWishlist)
				{
					characterSet2[i].color = new Color(1.00f, 1.00f, 1.00f, 0.25f);
				}
				else
				if(myPack.bWishlist == true)
				{
					characterSet2[i].color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
				}
			}
				
			for(int i = 0; i < characterSet3.Length; i++)
			{
				if(!myPack.bWishlist)
				{
					characterSet3[i].color = new Color(1.00f, 1.00f, 1.00f, 0.25f);
				}
				else
				if(myPack.bWishlist == true)
				{
					characterSet3[i].color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
				}
			}

			for(int i = 0; i < characterSet4.Length; i++)
			{
				if(!myPack.bWishlist)
				{
					characterSet4[i].color = new Color(1.00f, 1.00f, 1.00f, 0.25f);
				}
				else
				if(myPack.bWishlist == true)
				{
					characterSet4[i].color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
				}
			}

				break;
		}
	}
}
