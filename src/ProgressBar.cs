/*
 * Draws a progress bar as a fraction of rtBar's width, plus a "collected / max" caption. The
 * caption is translated for the badges or collection screen and rebuilt when the language changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour 
{
	public RectTransform rtBar;
	public float screenWidth;
	public float myWidth;
	public float fPercent;
	public Text tProgress;

	public Translation badgesTranslation;
	public Translation collectionTranslation;

	int currentCollected;
	int currentMax;

	void Start()
	{
		LanguageController.LC.dOnChangeLanguage += TranslateText;
	}

	public void SetProgress(float perc)
	{
		print("Set progress bar = " + perc);

		fPercent = perc;

		screenWidth = rtBar.rect.width;
		RectTransform myRect = GetComponent<RectTransform>();
		// With a 400-wide bar and perc 0.25, the fill is 100 wide and placed at x = -150, which
		// keeps its left edge on the bar's left edge when both are centred.
		float _width = screenWidth * perc;
		myRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _width);
		myRect.anchoredPosition = new Vector2((-screenWidth / 2) + _width / 2, 0);
	}

	public void SetProgressText(int collected, int max)
	{
		if (MenuStates.MS == null)
			return;

		// The counts are kept so TranslateText can redraw the caption after a language change. In
		// states other than Badges and MyCollection, the text is left unchanged.
		currentCollected = collected;
		currentMax = max;

		switch (MenuStates.MS.currentState)
		{
		case MenuState.Badges:
			string badges = LanguageController.LC.GetTranslation(badgesTranslation).ToUpper();
			tProgress.text = "" + collected + " / " + max + " " + badges;
			break;

		case MenuState.MyCollection:
			string collection = LanguageController.LC.GetTranslation(collectionTranslation).ToUpper();
			tProgress.text = "" + collected + " / " + max + " " + collection;
			break;
		}
	}

	public void TranslateText()
	{
		switch (MenuStates.MS.currentState)
		{
		case MenuState.Badges:
			string badges = LanguageController.LC.GetTranslation(badgesTranslation).ToUpper();
			tProgress.text = "" + currentCollected + " / " + currentMax + " " + badges;
			break;

		case MenuState.MyCollection:
			string collection = LanguageController.LC.GetTranslation(collectionTranslation).ToUpper();
			tProgress.text = "" + currentCollected + " / " + currentMax + " " + collection;
			break;
		}
	}
}
