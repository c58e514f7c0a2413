using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the translation table and the current language. The table is Resources/Translations.csv
/// with no header: line N is row N, the English key first, then one column per Language in enum
/// order. The language comes from the device when it wakes.
/// </summary>
public class LanguageController : MonoBehaviour
{
	public static LanguageController LC;

	public Language currentLanguage;

	public delegate void DOnChangeLanguage();
	public DOnChangeLanguage dOnChangeLanguage;

	List<string[]> table = new List<string[]>();

	void Awake()
	{
		LC = this;
		currentLanguage = GetDeviceLanguage();
		LoadTable();
	}

	void Start()
	{
		// Deferred so every other Start has subscribed before listeners are told.
		Invoke("ChangeLanguage", 0);
	}

	void ChangeLanguage()
	{
		if (dOnChangeLanguage != null)
			dOnChangeLanguage();
	}

	Language GetDeviceLanguage()
	{
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Spanish:
			return Language.Spanish;
		case SystemLanguage.Danish:
			return Language.Danish;
		case SystemLanguage.Dutch:
			return Language.Dutch;
		case SystemLanguage.French:
			return Language.French;
		case SystemLanguage.German:
			return Language.German;
		default:
			return Language.English;
		}
	}

	void LoadTable()
	{
		table.Clear();

		TextAsset taTranslations = Resources.Load<TextAsset>("Translations");
		if (taTranslations == null)
		{
			Debug.LogError("LanguageController: Resources/Translations is missing");
			return;
		}

		string[] lines = taTranslations.text.TrimEnd('\r', '\n').Split('\n');
		foreach (string line in lines)
			table.Add(CSVReader.SplitCsvLine(line.TrimEnd('\r')));
	}

	public string GetTranslation(Translation translation)
	{
		int row = (int)translation;
		if (row < 0 || row >= table.Count)
			return translation.ToString();

		return GetCell(table[row]);
	}

	/// <summary>
	/// An unknown key comes back as given.
	/// </summary>
	public string GetTranslation(string key)
	{
		foreach (string[] row in table)
		{
			if (row[0] == key)
				return GetCell(row);
		}

		return key;
	}

	/// <summary>
	/// The two-letter code of the current language, e.g. "fr".
	/// </summary>
	public string GetLanguageId()
	{
		return ((LanguageID)(int)currentLanguage).ToString();
	}

	// An empty or missing cell falls back to the English key.
	string GetCell(string[] row)
	{
		int column = (int)currentLanguage + 1;
		if (column < row.Length && row[column] != string.Empty)
			return row[column];

		return row[0];
	}
}
