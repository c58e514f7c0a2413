/*
 * Fetches a tagged multi-language announcement from a web server, keeps one message per language,
 * and shows the one for the current language in a UI Text. OnEnable starts the download only while
 * textToDisplay is empty. The coroutine parses the six language blocks, then calls DisplayText,
 * which Start also subscribes to language changes. DisplayText splits the chosen message into
 * display text and a link for OpenWebsite. dOnHasText tells listeners that text is ready.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AlertFromServer : MonoBehaviour {
    public delegate void DOnHasText();
    public DOnHasText dOnHasText;
    public Text tTextToDisplay;
    public TMPro.TextMeshProUGUI tmpTextToDisplay;
    public string textToDisplay;
    public string websiteToOpen;
	public ShowUI showUI;
    public string englishMessage;
    public string spanishMessage;
    public string danishMessage;
    public string frenchMessage;
    public string germanMessage;
    public string dutchMessage;
    
    void OnEnable()
    {
        // Once a message has been shown, re-enabling reuses it instead of downloading again.
        if (textToDisplay == string.Empty)
        {
            GetTextFromServer();
        }

        // Covers re-enables with text already known; after a fresh download, DisplayText raises
        // the delegate instead.
        if (textToDisplay != string.Empty && dOnHasText != null)
        {
            dOnHasText();
        }
    }

    // Use this for initialization
    void Start () {
        LanguageController.LC.dOnChangeLanguage += new LanguageController.DOnChangeLanguage(DisplayText);
    }

    public void GetTextFromServer()
    {
        var uri= "https://content.example/dimensions.txt";
        WWW www = new WWW(uri);
        // The request runs in a coroutine so the frame is not blocked while it downloads.
        StartCoroutine(WaitForConnection(www));
    }

    IEnumerator WaitForConnection(WWW www)
    {
        // Yielding the WWW object resumes the coroutine only after the download has finished or
        // failed.
        yield return www;

        if (www.text != string.Empty)
        {
            Debug.Log("text from alertbox = " + www.text);
            //need to find the string being sent with tags inside
            //need to pull that information out of the string
            englishMessage = SeparateByLanguage("English", www.text);
            // Each language is cut from the same full text on its own, so a missing block only
            // empties that language.
            spanishMessage = SeparateByLanguage("Spanish", www.text);
            danishMessage = SeparateByLanguage("Danish", www.text);
            frenchMessage = SeparateByLanguage("French", www.text);
            germanMessage = SeparateByLanguage("German", www.text);
            dutchMessage = SeparateByLanguage("Dutch", www.text);
            
            DisplayText();
        }

        // On an empty reply the message fields keep their previous values and nothing is
        // redisplayed.
        if (www.text == string.Empty) { 
            print("www.error = " + www.error);
        }

    }


	void DisplayText(){
		//need to display the txt

        string languageMessage = string.Empty;
        // A language outside these six cases leaves languageMessage empty, which clears the shown
        // text.
        switch (LanguageController.LC.currentLanguage)
        {
            case Language.English:
                {
                    languageMessage = englishMessage;
                }
                break;
            case Language.Spanish:
                {
                    languageMessage = spanishMessage;
                }
                break;
            case Language.Danish:
                {
                    languageMessage = danishMessage;
                }
                break;
            case Language.French:
                {
                    languageMessage = frenchMessage;
                }
                break;
            case Language.German:
                {
                    languageMessage = germanMessage;
                }
                break;
            case Language.Dutch:
                {
                    languageMessage = dutchMessage;
                }
                break;
        }

        // For "Sale on\nshop" the text becomes "Sale on" and the link "shop"; an empty message
        // yields one empty part, so both end up empty.
        string[] splitMessage = languageMessage.Split('\n');
        //first one found will be the message
        textToDisplay = splitMessage[0];
        //second one is the website name
        websiteToOpen = splitMessage.Length > 1 ? splitMessage[1] : string.Empty;

        tTextToDisplay.text = textToDisplay;
        if(dOnHasText != null)
            dOnHasText();
    }

	public void OpenWebsite(){
		//have something to open this specific website
		LeavingApp.LA.GoToThisURL(websiteToOpen);
	}

	private string SeparateByLanguage(string languageName, string downloadedText) {
		// For French the tags are "_French_Begin_" (14 characters) and "_French_End_".
		string leftTag = "_" + languageName + "_Begin_";
		string rightTag = "_" + languageName + "_End_";

		// With "_French_Begin_Bonjour_French_End_", the left index is 0+14=14 and the right index
		// is 21, so Substring(14, 7) gives "Bonjour".
		int LeftTagIndex = downloadedText.IndexOf(leftTag) + leftTag.Length;
		// LastIndexOf takes the last end tag, so everything between the first begin tag and that
		// end tag is returned.
		int RightTagIndex = downloadedText.LastIndexOf(rightTag);

		// A language whose tags are missing or out of order has no message.
		if (downloadedText.IndexOf(leftTag) < 0 || RightTagIndex < LeftTagIndex)
			return string.Empty;

		string result = downloadedText.Substring(LeftTagIndex, RightTagIndex - LeftTagIndex);

        return result;
	}
		
}
