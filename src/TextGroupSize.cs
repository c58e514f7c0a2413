/*
 * Makes a group of TextMeshPro labels share one font size after each language change: auto-sizing
 * is turned on, and one deferred call later every label is fixed at the smallest resulting size.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TextGroupSize : MonoBehaviour 
{
	 public TextMeshProUGUI[] tmpObjects;

	 void Start()
	{
		// The handler is added in Start, so language changes before Start are not handled.
		LanguageController.LC.dOnChangeLanguage += new LanguageController.DOnChangeLanguage(SetSize);
	}

	void SetSize()
	{
		// Auto-sizing is turned back on so the new language's text is fitted again.
		foreach (TextMeshProUGUI tmp in tmpObjects) 
		{
			tmp.enableAutoSizing = true;
		}
		// The deferral gives auto-sizing a chance to fit the new text before sizes are read.
		Invoke("SetSizes", 0.00f);
	}

	void SetSizes()
	{
		// The search starts at 1000, so with sizes 36, 28 and 32 every label ends at 28.
		float size = 1000.00f;

		foreach (TextMeshProUGUI tmp in tmpObjects) 
		{
			if(tmp.fontSize < size)
			{
				size = tmp.fontSize;
			}
		}

		foreach (TextMeshProUGUI tmp in tmpObjects) 
		{
			tmp.enableAutoSizing = false;
			tmp.fontSize = size;
		}

	}
}
