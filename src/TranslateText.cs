using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Translates the Text on this object; the text it wakes with is the English key.
/// </summary>
public class TranslateText : MonoBehaviour
{
	public delegate void DOnDoneTranslating(string translated);
	public DOnDoneTranslating dOnDoneTranslating;

	Text tText;
	string key;
	bool bSubscribed;

	void Awake()
	{
		tText = GetComponent<Text>();
		key = tText.text;
	}

	void OnEnable()
	{
		Subscribe();
	}

	// Covers objects that woke before the LanguageController.
	void Start()
	{
		Subscribe();
	}

	void OnDisable()
	{
		if (bSubscribed && LanguageController.LC != null)
			LanguageController.LC.dOnChangeLanguage -= Translate;
		bSubscribed = false;
	}

	void Subscribe()
	{
		if (bSubscribed || LanguageController.LC == null)
			return;

		LanguageController.LC.dOnChangeLanguage += Translate;
		bSubscribed = true;
		Translate();
	}

	void Translate()
	{
		string translated = LanguageController.LC.GetTranslation(key);
		tText.text = translated;

		if (dOnDoneTranslating != null)
			dOnDoneTranslating(translated);
	}
}
