using UnityEngine;
using UnityEngine.UI;

public class BuildRebuildTextSplit : MonoBehaviour 
{
	public TranslateText myTranslation;
	public Text myText;

	void OnEnable()
	{
		myTranslation.dOnDoneTranslating += Split;
		Split(myText.text);
	}

	void OnDisable()
	{
		myTranslation.dOnDoneTranslating -= Split;
	}

	void Split (string translatedText)
	{
		if(!translatedText.Contains("/"))
		{
			return;
		}

		// Split at the first slash only, trimmed, so text split before comes out the same.
		string[] sArray = translatedText.Split(new char[] { '/' }, 2);

		myText.text = sArray[0].TrimEnd() + " /\n" + sArray[1].TrimStart();
	}
}
