/*
 * Fills a pack detail card from a Product: a header coloured by pack type, the series logo, two to
 * four character portraits with translated names, and collection and wishlist buttons whose labels
 * follow the pack's flags. Initialize is the entry point and relies on the base class storing the
 * pack in myPack. TranslateText, SetCharacterText and SetCollectionWishlistButtons then redraw
 * from that field, and a language change reruns TranslateText and the button refresh. A
 * RendererOnScreen callback sets bViewing, Update counts time while it is set, and PackViewed
 * reports that time once the card leaves view.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Collections.Generic;

public class PackAllFigures : PackObject 
{
	/// <summary>
	/// Name labels are matched by index to the portraits below, and Initialize indexes both with
	/// one counter, so each text array must be at least as long as its image array.
	/// </summary>
	public Text[] characterText2;
	public Text[] characterText3;
	public Text[] characterText4;

	/// <summary>
	/// Portrait slots for packs of two, three and four characters; only the set whose size equals
	/// the pack's character count is filled.
	/// </summary>
	public Image[] characterSet2;
	public Image[] characterSet3;
	public Image[] characterSet4;

	public Text packTypeText;
	public Text packNumberText;
	public Text packDescriptionText;

	/// <summary>
	/// TextMeshPro and legacy Text copies of the same labels are written together by
	/// SetCollectionWishlistButtons.
	/// </summary>
	public TextMeshProUGUI addToCollectionTMP;
	public TextMeshProUGUI addToWishListTMP;

	public Text addToCollectionText;
	public Text addToWishlistText;
	/// <summary>
	/// The coming-soon label and image are optional and are null-checked before use.
	/// </summary>
	public Text addToWishlistText_comingSoon;

	public Image addToCollectionImage;
	public Image addToWishlistImage;
	public Image addToWishlistImage_comingSoon;

	/// <summary>
	/// Initialize shows either the coming-soon button or the available buttons, based on the pack's
	/// wave.
	/// </summary>
	public GameObject goComingSoonButton;
	public GameObject goAvailableButtons;
	public GameObject goWhereToBuyButton;

	public RendererOnScreen packOnScreen;

	/// <summary>
	/// bViewing is set by the on-screen callback, and fTimer holds the seconds accumulated while it
	/// is true.
	/// </summary>
	private bool bViewing;
	private float fTimer;

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		// If the language controller is not ready, nothing is subscribed, not even the on-screen
		// callbacks further down.
		if(LanguageController.LC == null)
			return;

		// OnDisable can remove these with fresh delegate instances because delegates compare equal
		// by target and method.
		LanguageController.LC.dOnChangeLanguage += new LanguageController.DOnChangeLanguage(SetCollectionWishlistButtons);
		LanguageController.LC.dOnChangeLanguage += new LanguageController.DOnChangeLanguage(TranslateText);

		if(packOnScreen != null)
		{
			// PackViewed goes on both events; the bool it receives tells whether the card was
			// shown or hidden.
			packOnScreen.dOnScreen += PackViewed;
		}

		if(packOnScreen != null)
		{
			packOnScreen.dOffScreen += PackViewed;
		}
	}

	void OnDisable()
	{
		if(LanguageController.LC != null)
		{
			LanguageController.LC.dOnChangeLanguage -= new LanguageController.DOnChangeLanguage(SetCollectionWishlistButtons);
			LanguageController.LC.dOnChangeLanguage -= new LanguageController.DOnChangeLanguage(TranslateText);
		}

		if(packOnScreen != null)
		{
			packOnScreen.dOnScreen -= PackViewed;
		}

		if(packOnScreen != null)
		{
			packOnScreen.dOffScreen -= PackViewed;
		}

	}

	void TranslateText()
	{
		if(packDescriptionText != null)
		{
			// The translation key is the character name followed by " Pack".
			string packDescription = LanguageController.LC.GetTranslation(myPack.CharacterName + " Pack");
			print("myPack.CharacterName = " +  myPack.CharacterName + " Pack");

			packDescriptionText.text = (packDescription);

			SetCharacterText();

			SetCollectionWishlistButtons();
		}
	}

	/// <summary>
	/// Receives visibility changes: on show it marks this pack as current, and on hide it may
	/// report the viewing time, then clears the timer.
	/// </summary>
	void PackViewed(bool bOn)
	{
		bViewing = bOn;

		if(bViewing && (PackNavigation.PN != null))
		{
			// Recording the visible card as current lets navigation and menu actions work on the
			// pack the user is looking at.
			PackNavigation.PN.currentPack = myPack;
		}

		if(!bViewing)
		{
			// Views shorter than two seconds send no event.
			if(fTimer >= 2.00f)
			{
				print("Pack Viewd = " + myPack.Number);
				// The count is floored and capped, so 7.8 seconds is sent as "7" and 1500.2
				// seconds as "999".
				int seconds = Mathf.FloorToInt(fTimer);

				if(seconds >= 999)
					seconds = 999;
	
				Dictionary <string, string> parameters = new Dictionary<string, string>();
				parameters.Add("time_viewed", string.Empty + seconds);

				SwrveComponent.Instance.SDK.NamedEvent("pack_viewed_" + myPack.Number, parameters);
			}

			// The timer resets on every hide, even an unreported one, so the next view starts from
			// zero.
			fTimer = 0.00f;
		}
	}

	void Update()
	{
		if(!bViewing)
			return;

		// Time accumulates only while the card is visible.
		fTimer += Time.deltaTime;

	}

	public override void Initialize(Product newPack)
	{
		base.Initialize(newPack);

		// When characterImage is unassigned, all of the following is skipped and only myPack is
		// set.
		if(characterImage != null)
		{
			packTypeText.text = myPack.PackType.ToString().ToUpper() + " PACK";

			TranslateText();

			// Availability is decided by the pack's wave.
			bool bAvailable = WaveManager.WM.isProductAvailable(newPack.Wave);

			if(!bAvailable)
			{
				goAvailableButtons.SetActive(false);
				goComingSoonButton.SetActive(true);

			}
			else if (bAvailable == true)
			{
				goAvailableButtons.SetActive(true);
				goComingSoonButton.SetActive(false);

			}


			// The colour is chosen by the uppercased enum name; any type not listed here, such as
			// Starter, keeps its current colour.
			switch(myPack.PackType.ToString().ToUpper())
			{
				case "LEVEL":
					packTypeText.color = ColorManager.CM.yellowColor;
					break;

				case "TEAM":
					packTypeText.color = ColorManager.CM.orangeColor;
					break;

				case "FUN":
					packTypeText.color = ColorManager.CM.greenColor;
					break;

				case "STORY":
					packTypeText.color = ColorManager.CM.lightPurpleColor;
					break;
			}


			if(packNumberText != null)
			{
				packNumberText.text = myPack.Number;
			}

			if(logoImage != null)
			{
				string logoName = myPack.series.ToString();

				logoImage.sprite = Resources.Load<Sprite>("Logos/" + logoName);
				logoImage.preserveAspect = true;
			}

			// Every slot is hidden first, so portraits left over from a pack with more characters
			// do not stay visible.
			for(int i = 0; i < characterSet2.Length; i++)
			{
				characterSet2[i].enabled = false;
				characterText2[i].enabled = false;
			}

			for(int i = 0; i < characterSet3.Length; i++)
			{
				characterSet3[i].enabled = false;
				characterText3[i].enabled = false;
			}

			for(int i = 0; i < characterSet4.Length; i++)
			{
				characterSet4[i].enabled = false;
				characterText4[i].enabled = false;
			}

			SetCharacterText();

			SetCollectionWishlistButtons();
		
		}

	}

	private void SetCharacterText()
	{
		// Only counts of 2, 3 or 4 fill a slot set; any other count leaves every portrait hidden.
		switch(myPack.characters.Length)
		{
		
			case 2:
			for(int i = 0; i < myPack.characters.Length; i++)
			{
				string character = myPack.characters[i];
				characterSet2[i].enabled = true;
				characterSet2[i].preserveAspect = true;
				// A sprite path is "Characters/" plus the lowercased character name.
				characterSet2[i].sprite = Resources.Load<Sprite>("Characters/" + character.ToLower());

				// Single name labels may be left unassigned; their portrait is still shown.
				if(characterText2[i] != null)
				{
					characterText2[i].enabled = true;
					string translation = LanguageController.LC.GetTranslation(character);

					characterText2[i].text = translation;
				}
			}
			break;
		
		case 3:
			for(int i = 0; i < myPack.characters.Length; i++)
			{
				string character = myPack.characters[i];
				characterSet3[i].enabled = true;
				characterSet3[i].preserveAspect = true;
				characterSet3[i].sprite = Resources.Load<Sprite>("Characters/" + character.ToLower());

				if(characterText3[i] != null)
				{
					characterText3[i].enabled = true;
					string translation = LanguageController.LC.GetTranslation(character);

					characterText3[i].text = translation;
				}
			}
			break;
		
		case 4:
			for(int i = 0; i < myPack.characters.Length; i++)
			{
				string character = myPack.characters[i];
				characterSet4[i].enabled = true;
				characterSet4[i].preserveAspect = true;
				characterSet4[i].sprite = Resources.Load<Sprite>("Characters/" + character.ToLower());

				if(characterText4[i] != null)
				{
					characterText4[i].enabled = true;
					string translation = LanguageController.LC.GetTranslation(character);
					characterText4[i].text = translation;
				}
			}
			break;
		
		}

	}

	public override void ChangeState(int num)
	{
		base.ChangeState(num);

		// The current pack is set before the menu changes, so the next screen opens on this pack.
		PackNavigation.PN.currentPack = myPack;
		MenuStates.MS.ChangeState(num);

	}

	/// <summary>
	/// Toggles collection membership; badge checks and analytics run only when adding.
	/// </summary>
	public void AddToCollection()
	{
		if(!myPack.bCollected)
		{
			print("AddToCollection");
			// The flag takes the manager's return value, not a fixed true.
			myPack.bCollected = ProductManager.PM.AddItemToCollection(myPack);

			BadgeManager.BM.BadgeCollectionCheck();
			BadgeManager.BM.BadgeFanOfSeriesCheck(myPack.series);

			AnalyticsManager.AM.SendEvent("collection_add_" + myPack.CharacterName);
		}
		else
		if(myPack.bCollected == true)
		{
			print("Remove from collection");
			myPack.bCollected = ProductManager.PM.RemoveItemFromCollection(myPack);
		}

		// The button is relabelled after either branch to match the new flag.
		SetCollectionWishlistButtons();

	}

	public void AddToWishlist()
	{
		if(!myPack.bWishlist)
		{
			print("AddToWishlist");
			myPack.bWishlist = ProductManager.PM.AddItemToWishlist(myPack);

			BadgeManager.BM.BadgeWishlistCheck();
			BadgeManager.BM.BadgeFanOfSeriesCheck(myPack.series);

			AnalyticsManager.AM.SendEvent("wishlist_add_" + myPack.CharacterName);

		}
		else
		if(myPack.bWishlist == true)
		{
			print("Remove from wishlist");

			myPack.bWishlist = ProductManager.PM.RemoveItemFromWishlist(myPack);
		}

		SetCollectionWishlistButtons();
	}

	/// <summary>
	/// Each label names the next action (add or remove), and the button tint is dark blue before
	/// adding and clear once the pack is in the list.
	/// </summary>
	public void SetCollectionWishlistButtons()
	{
		if(!myPack.bCollected)
		{
			string translation = LanguageController.LC.GetTranslation(Translation.addToCollection_56);

			addToCollectionTMP.text = translation.ToUpper();
			addToCollectionText.text = translation.ToUpper();

			addToCollectionImage.color = ColorManager.CM.darkBlueColor;
		}
		else
		if(myPack.bCollected == true)
		{
			string translation = LanguageController.LC.GetTranslation(Translation.RemoveFromCollection_94);

			addToCollectionTMP.text = translation.ToUpper();
			addToCollectionText.text = translation.ToUpper();

			addToCollectionImage.color = ColorManager.CM.clearColor;
		}
		
		if(!myPack.bWishlist)
		{
			string translation = LanguageController.LC.GetTranslation(Translation.addToWishList_57);

			addToWishListTMP.text = translation.ToUpper();
			addToWishlistText.text = translation.ToUpper();

			if(addToWishlistText_comingSoon != null)
				addToWishlistText_comingSoon.text = translation.ToUpper();

			addToWishlistImage.color = ColorManager.CM.darkBlueColor;

			if(addToWishlistImage_comingSoon != null)
				addToWishlistImage_comingSoon.color = ColorManager.CM.darkBlueColor;
		}
		else
		if(myPack.bWishlist == true)
		{
			string translation = LanguageController.LC.GetTranslation(Translation.RemoveFromWishlist_95);

			addToWishListTMP.text = translation.ToUpper();
			addToWishlistText.text = translation.ToUpper();

			if(addToWishlistText_comingSoon != null)
				addToWishlistText_comingSoon.text = translation.ToUpper();

			addToWishlistImage.color = ColorManager.CM.clearColor;

			if(addToWishlistImage_comingSoon != null)
				addToWishlistImage_comingSoon.color = ColorManager.CM.clearColor;
		}
	}

	/// <summary>
	/// For example, a three-character Level pack plays its first video directly, and a
	/// three-character Story pack opens the character chooser.
	/// </summary>
	public void WatchVideo()
	{
		print("WatchVideo characters.length " + myPack.characters.Length);

		if(myPack.characters.Length < 4 && myPack.PackType != Pack.Story)
		{
			print("WatchVideo = " + myPack.CharacterName + " " + myPack.videoURL[0]);
			YoutubeVideo_Old.Instance.PlayVideo(myPack.videoURL[0]);

			AnalyticsManager.AM.SendEvent("video_viewed_" + myPack.CharacterName);

		}
		else
			if(myPack.characters.Length >= 2 && myPack.PackType == Pack.Story)
		{
		print("2 characters story");

			VideoChooseCharacter.VCC.SetCharacters2Story(myPack);
			MenuStates.MS.ChangeState(MenuState.VideoChooseCharacter);
		}
		else 
		if(myPack.characters.Length == 4 || myPack.characters.Length == 2 )
		{
			VideoChooseCharacter.VCC.SetCharacters2(myPack);
			MenuStates.MS.ChangeState(MenuState.VideoChooseCharacter);

		}
		else
			if(myPack.characters.Length > 4)
		{
			print("starter pack");

			VideoChooseCharacter.VCC.SetCharacters3(myPack);

			BackButtonNavigation.BBN.bStarter = true;

			MenuStates.MS.ChangeState(MenuState.VideoChooseCharacter);
		
		}
	}

	public void ViewGallery()
	{
		print("ViewGallery");
		DisplayScreenShots.DSS.LoadImages(myPack, false);

		// Starter packs set the flag so the back button returns to the starter view.
		if(myPack.PackType == Pack.Starter)
		{
			BackButtonNavigation.BBN.bStarter = true;
		}

		MenuStates.MS.ChangeState(MenuState.ScreenShot);

		AnalyticsManager.AM.SendEvent("gallery_viewed_" + myPack.CharacterName);
	}

	public void BuildRebuild()
	{
		print("Build/Rebuild");
		DisplayScreenShots.DSS.LoadImages(myPack, true);

		MenuStates.MS.ChangeState(MenuState.ScreenShot);

		AnalyticsManager.AM.SendEvent("gallery_viewed_" + myPack.CharacterName);
	}

	public void WhereToBuy()
	{
		print("WherToBuy");
		MenuStates.MS.ChangeState(MenuState.WhereToBuy);
	}

	public void ComingSoon()
	{
		print("ComingSoon");
		MenuStates.MS.ChangeState(MenuState.ReleaseWaves);
	
		// The return target is registered after the state change, pointing back to this pack.
		BackButtonNavigation.BBN.SetReturnToCharacter(myPack);
	}

}
