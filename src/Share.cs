/*
 * Runs the share screen for the collection and wish list views. The currentScene string, either MY
 * COLLECTION or MY WISH LIST, selects the title, the background sprite and the share message, and
 * each change is announced through dOnSwitchShareType. Sharing passes an age check in LeavingApp
 * and hides the share and back buttons. It then captures the screen at the end of the frame into a
 * PNG under persistentDataPath, hands a file to the Android native share intent and restores the
 * buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using Prime31;
using UnityEngine.UI;
using TMPro;

public class Share : MonoBehaviour
{
	public static Share S;

	public delegate void DOnSwitchShareType (string type);

	public DOnSwitchShareType dOnSwitchShareType;

	public Sprite[] sBackgrounds;
	public Image backgroundImage;
	public string Link = "https://store.example/us/app/sample-app/id000000000?mt=8&uo=4";
	public string ShareMessage;
	public string ShareMessageCollection = "Check out my LEGO Dimensions collection!";
	public string ShareMessageWishlist = "Help expand my LEGO Dimensions collection!";

	public bool bRecentlyTouchedFacebookButton = false;

	
	public string screenshotFilename;

	public GameObject goShareScreenButton;
	public GameObject goSwitchShareTypeButton;
	public GameObject goBackButton;

	public TextMeshProUGUI switchButtonText;
	public TextMeshProUGUI titleText;

	public string currentScene;

	/// <summary>
	/// Each new instance replaces S, so the last one to wake is the one reachable statically.
	/// </summary>
	void Awake ()
	{
		S = this;
	}
	// Use this for initialization
	void Start ()
	{
		// Replaces the inspector default messages with translated ones.
		string shareCollection = LanguageController.LC.GetTranslation (Translation.shareCollection_73);
		ShareMessageCollection = shareCollection;

		string shareWishlist = LanguageController.LC.GetTranslation (Translation.shareWishlist_74);
		ShareMessageWishlist = shareWishlist;
		LanguageController.LC.dOnChangeLanguage -= TranslateText;
		LanguageController.LC.dOnChangeLanguage += TranslateText;
	
	}



	void OnEnable()
	{
		// Subscribes again after OnDisable; Start removes before adding, so there is one.
		if (LanguageController.LC != null)
			LanguageController.LC.dOnChangeLanguage += TranslateText;
	}


	void OnDisable()
	{
		LanguageController.LC.dOnChangeLanguage -= TranslateText; // need to remove event subscriptions when they are disabled


	}


		
	public void SwitchShare()
	{

		// Toggles between the two scenes; any other currentScene value changes nothing here, yet
		// listeners are still told the current title.
		switch (currentScene) {
		case "MY WISH LIST":
			switchButtonText.text = "Show Wishlist";
			titleText.text = "MY COLLECTION";
			// sBackgrounds needs at least two entries: index 0 for the wish list and 1 for the
			// collection.
			backgroundImage.sprite = sBackgrounds[1];
			currentScene = "MY COLLECTION";
			break;

		case "MY COLLECTION":
			switchButtonText.text = "Show Collection";
			titleText.text = "MY WISH LIST";
			backgroundImage.sprite = sBackgrounds[0];
			currentScene = "MY WISH LIST";
			break;
		}

		if (dOnSwitchShareType != null) {
			dOnSwitchShareType (titleText.text);
		}
	}

	public void SetShare()
	{
		// Applies the look of currentScene without toggling it, so the button label offers the
		// opposite view.
		switch (currentScene) {
		case "MY COLLECTION":
			switchButtonText.text = "Show Wishlist";
			titleText.text = "MY COLLECTION";
			backgroundImage.sprite = sBackgrounds[1];
			break;

		case "MY WISH LIST":
			switchButtonText.text = "Show Collection";
			titleText.text = "MY WISH LIST";
			backgroundImage.sprite = sBackgrounds[0];
			break;
		}

		if (dOnSwitchShareType != null) {
			dOnSwitchShareType (titleText.text);
		}
	}

	public void OpenShareMyMenu ()
	{
		// This first switch only picks the state to age-check: collection and wish list are
		// checked as Share, pack views as themselves, anything else as the current state.
		MenuState myState = MenuStates.MS.currentState;

		switch (MenuStates.MS.currentState) {
		case MenuState.MyCollection:
			currentScene = "MY COLLECTION";
			myState = MenuState.Share;
			break;
		case MenuState.WishList:
			currentScene = "MY WISH LIST";
			myState = MenuState.Share;
			break;
		case MenuState.Packs:
			myState = MenuState.Packs;
			break;
		case MenuState.Packs_Starter:
			myState = MenuState.Packs_Starter;
			break;		
		}

		if (LeavingApp.LA.Over13Check (myState) == false) {
			print ("not over required age");
			return;
		}

		print ("OpenShareMyMenu");

		// Home does nothing. The two list views switch to Share, notify listeners with the
		// untranslated scene name, then set the translated, upper-cased title.
		switch (MenuStates.MS.currentState) {
		case MenuState.Home:			
			break;		
		case MenuState.MyCollection:
			MenuStates.MS.ChangeState (MenuState.Share);

			currentScene = "MY COLLECTION";

			if (dOnSwitchShareType != null) {
				dOnSwitchShareType (currentScene);
			}

			string myCol = LanguageController.LC.GetTranslation (Translation.myCollection_20);
			titleText.text = myCol.ToUpper ();
			backgroundImage.sprite = sBackgrounds[1];
			break;
		case MenuState.WishList:
			MenuStates.MS.ChangeState (MenuState.Share);

			currentScene = "MY WISH LIST";

			if (dOnSwitchShareType != null) {
				dOnSwitchShareType (currentScene);
			}

			string myWish = LanguageController.LC.GetTranslation (Translation.myWishList_27);
			titleText.text = myWish.ToUpper ();
			backgroundImage.sprite = sBackgrounds[0];
			break;
		case MenuState.Packs:
			// StartCoroutine runs saveScreenshotToSDCard only up to its end-of-frame wait, so
			// ShareMessage is assigned before AfterScreenShot reads it.
			ShareScreenshot ();
			ShareMessage = ShareMessageWishlist;

			BadgeManager.BM.BadgeSharePackCheck ();

			backgroundImage.sprite = sBackgrounds[0];
			break;
		case MenuState.Packs_Starter:
			ShareScreenshot ();
			ShareMessage = ShareMessageWishlist;

			BadgeManager.BM.BadgeSharePackCheck ();
			
			backgroundImage.sprite = sBackgrounds[0];
			break;
		}
	}

	public void TranslateText ()
	{


		print ("TranslateText = " + MenuStates.MS.currentState);
		// Re-applies the translated title and matching background for the current scene when the
		// language changes; other scene values leave the screen as it is.
		switch (currentScene) {
		
		
		case "MY COLLECTION":
			{
				print ("My Collection");

				string myCol = LanguageController.LC.GetTranslation (Translation.myCollection_20);
				print ("translation = " + myCol.ToUpper ());
				titleText.text = myCol.ToUpper ();

				backgroundImage.sprite = sBackgrounds[1];
					break;
			}


		case "MY WISH LIST":
			{
				print ("My Wish List");

				string myWish = LanguageController.LC.GetTranslation (Translation.myWishList_27);
				print ("translation = " + myWish.ToUpper ());
				titleText.text = myWish.ToUpper ();

				backgroundImage.sprite = sBackgrounds[0];
				break;
			}
		}

	}



	public void ShareScreenshot ()
	{

		// The parameterless age check comes first; capture then happens only in Share or a pack
		// view, otherwise nothing is hidden or started.
		if (LeavingApp.LA.Over13Check () == false)
			return;

		if (MenuStates.MS.currentState == MenuState.Share || MenuStates.MS.currentState == MenuState.Packs || MenuStates.MS.currentState == MenuState.Packs_Starter) {

			print ("ShareScreenshot");

			// Hidden so they are not in the captured image; AfterScreenShot turns them back on
			// along both of its paths.
			goShareScreenButton.SetActive (false);
			goBackButton.SetActive (false);

			StartCoroutine (saveScreenshotToSDCard ((path) => {
				AfterScreenShot();
			}));


		}
	}

	public void AfterScreenShot ()
	{
		// show sharing option

		print ("AfterScreenShot");

		// Looks for screenshotFilename under persistentDataPath; if that file does not exist, the
		// buttons come back and nothing is shared.
		var filePath = Path.Combine (Application.persistentDataPath, screenshotFilename);
		if (!File.Exists (filePath)) {
			Debug.LogError ("there is no screenshot avaialable at path: " + filePath);
			goShareScreenButton.SetActive (true);
			goBackButton.SetActive (true);
			return;
		}

		
		// Only the Share state picks the message from currentScene; pack views keep the message
		// OpenShareMyMenu set.
		if (MenuStates.MS.currentState == MenuState.Share) {

			switch (currentScene) {

			case "MY COLLECTION":
				ShareMessage = ShareMessageCollection;
				break;
			case "MY WISH LIST":
				ShareMessage = ShareMessageWishlist;
				break;
			}
		}

		EtceteraAndroid.shareImageWithNativeShareIntent(filePath, ShareMessage);
		goShareScreenButton.SetActive(true);
		goBackButton.SetActive(true);
	}


	private IEnumerator saveScreenshotToSDCard(System.Action<string> completionHandler)
	{
		// Waiting for the end of the frame lets ReadPixels copy the fully rendered screen.
		yield return new WaitForEndOfFrame();

		// RGB24 drops alpha; the texture is destroyed right after PNG encoding so each capture
		// does not leave one behind.
		var tex = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, false );
		tex.ReadPixels (new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);		
		var bytes = tex.EncodeToPNG();
		Destroy( tex );

	
		
		// Always writes myImage.png, overwriting the previous capture, then passes its path to the
		// handler.
		string path = Path.Combine (Application.persistentDataPath, "myImage.png"); 
		File.WriteAllBytes(path, bytes);


		completionHandler(path);

	}
}
