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

	void Split (string translatedText)
	{
		if(!translatedText.Contains("/"))
		{
			return;
		}

		string[] sArray = translatedText.Split('/');

		myText.text = sArray[0] + " /\n" + sArray[1];
	}
}
