/*
 * At Start, prints the French block found in an Inspector-set string, using the same begin/end tag
 * cut as the alert loader.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertTextTest : MonoBehaviour {
	public string downloadedString;
	// Use this for initialization
	void Start () {
		print(SeparateByLanguage("French", downloadedString));
	}

	private string SeparateByLanguage(string languageName, string downloadedText) {
		string leftTag = "_" + languageName + "_Begin_";
		string rightTag = "_" + languageName + "_End_";

		int LeftTagIndex = downloadedText.IndexOf(leftTag) + leftTag.Length;
		int RightTagIndex = downloadedText.LastIndexOf(rightTag);

		// Length is the end tag's start minus the first character after the begin tag.
		string result = downloadedText.Substring(LeftTagIndex, RightTagIndex - LeftTagIndex);
		print(leftTag + " Result = " + result);
		return result;
	}
}
