/*
 * Collects validation and server error messages for the shared "Error General" window. AddError
 * stores the untranslated message and appends its translation to the text. Keeping the
 * untranslated list lets ShowTranslation rebuild the text when the language changes. Reset clears
 * both before each new pass.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GeneralError : MonoBehaviour {
	public static GeneralError GE;

	public Text errorList;

	public List<string> errors = new List<string>();

	public int index = 0;

	public bool bHasError = false;

	public string windowToReturnTo;

	public Windows window;


	void Awake(){
		GE = this;
	}


	/// <summary>
	/// Subscribes only when LanguageController exists at enable time; OnDisable likewise.
	/// </summary>
	void OnEnable(){
		if(LanguageController.LC != null){
			LanguageController.LC.dOnChangeLanguage += ShowTranslation;
		}
	}


	void OnDisable(){
		if(LanguageController.LC != null){
			LanguageController.LC.dOnChangeLanguage -= ShowTranslation;
		}
	}


	public void Reset(){
		errorList.text = "";
		bHasError = false;
		index = 0;
		errors.Clear ();
	}

	public void AddError(string error){
		// Caps the list at six messages: index runs 0 to 5 as messages are added, and once it
		// reaches 6 further messages are dropped.
		if(index > 5){
			return;
		}
		errors.Add (error);

		bHasError = true;

		errorList.text += "- " + LanguageController.LC.GetTranslation(error) + "\n";

		index++;
	}

	public void ReturnToLastWindow(){
		window.OpenWindow (windowToReturnTo);
	}


	public void ShowTranslation(){
		errorList.text = "";

		for(int i = 0; i < errors.Count; i++){
			errorList.text += "- " + LanguageController.LC.GetTranslation(errors[i]) + "\n";
		}
	}
}
