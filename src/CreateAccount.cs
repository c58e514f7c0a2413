/*
 * Collects sign-up input from UI callbacks into one SignInInfo and validates it across three
 * screens before handing it to SOAP. FirstCheck validates email, password, date of birth and
 * country, then opens "Confirm Email". SecondCheck re-checks email and password, then opens "Join
 * 2". CheckCreateAccount requires the terms flag and then calls SOAP.CreateAccount after a short
 * delay. Each check first resets the shared GeneralError list; on any error it opens "Error
 * General" with the window to come back to. Once SOAP reports the account was created, badges the
 * user has already earned are granted to the new account.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SignInInfo{
	public string WbEmail = null;
	public string Password = null;
	public string OptIn = null;
	public string DateOfBirth = null;
	public string PrimaryLanguage = null;
	public string CountryID = null;
}


public class CreateAccount : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the instance that awoke last; other code reaches this component through it.
	/// </summary>
	public static CreateAccount CA;
	public Windows windows;
	public Dropdown countryDropDown;
	public bool bAgreeToTerms = false;
	public bool bReceiveEmails = false;

	/// <summary>
	/// The same object is passed to SOAP.CreateAccount, which later signs in with it after the
	/// account exists.
	/// </summary>
	public SignInInfo info;



	void Awake(){
		CA = this;
	}

	/// <summary>
	/// Subscribing in Start rather than Awake relies on Unity running every Awake before any Start,
	/// so SOAP.S is already set here.
	/// </summary>
	void Start(){
		SOAP.S.dOnCreateAccount += AccountCreatedSuccessfully;
	}



	public void CheckEmail(string email){
		print ("CheckEmail " + email);
		info.WbEmail = email;
	}

	public void SetPassword(string password){
		print ("SetPassword");
		info.Password = password;
	}

	public void DateOfBirthCheck(string date){
		print ("DateOfBirthCheck " + date);
		info.DateOfBirth = date;
	}

	public void SetCountry(string countryName){
		print ("SetCountry " + countryName);

		// FirstCheck later overwrites CountryID from the dropdown's current text, so this value
		// only lasts until then.
		info.CountryID = CountryManager.CM.GetCountryID (countryName);
	}

	public void AgreeToTermsToggle(){
		print ("AgreeToTermsToggle");
		// Flips the stored flag instead of reading the toggle, so the flag matches the toggle only
		// if this runs once per change, starting from the field's initial value.
		bAgreeToTerms = !bAgreeToTerms;
	}

	public void ReceiveEmailToggle(){
		print ("ReceiveEmailToggle");
		bReceiveEmails = !bReceiveEmails;

		// false gives "OptOut" and true gives "OptIn", the two strings SOAP.OptIn sends as the
		// opt-in status.
		if(bReceiveEmails == false){
			info.OptIn = "OptOut";
		} else if(bReceiveEmails == true){
			info.OptIn = "OptIn";
		}

	}


	//check if password is ok - at least 6 chars, at least one number, at least 1 letter
	//Check DOB
	public void FirstCheck(){
		print ("FirstCheck");
		// Clears errors from any earlier pass. Every check below only appends, and the decision at
		// the end reads bHasError.
		GeneralError.GE.Reset ();

		// Copied to WBIDManager before validation, so the email is stored even if the checks fail.
		WBIDManager.WB.email = info.WbEmail;

		//Is there an email entered?
		if(info.WbEmail.Length == 0){
			GeneralError.GE.AddError ("Please enter an Email Address");
		}

		//check if we have a good password?
		string checkPass = CheckPassword.CP.PasswordCheck (info.Password);
		// PasswordCheck returns a reason string. "" means the password passed and null skips the
		// switch, so neither case adds an error.
		if(checkPass != null){
			switch(checkPass){
			case "Too Short":
				print ("Password Needs to be 6 or more characters");
				GeneralError.GE.AddError ("Passwords need to be 6 or more characters");
				break;
			case "No Numbers":
				print ("Password needs to have at least 1 number");
				GeneralError.GE.AddError ("Password needs to have at least 1 number");
				break;
			case "No Letters":
				print ("Password needs to have at least 1 letter");
				GeneralError.GE.AddError ("Password needs to have at least 1 letter");
				break;
			case "":
				print ("Password is good!");
				break;
			}
		}




		//----------------------

		//Do Checks against the date
		if(CheckAge.CA.DateError(info.DateOfBirth) == true){
			GeneralError.GE.AddError ("Enter date of birth like this yyyy-mm-dd (Ex: 2001-12-08)");
		} else if (CheckAge.CA.AgeCheck (info.DateOfBirth) == false){
			// A well-formed date that fails AgeCheck ends the pass here. The current time is saved
			// under Under13LoginTime and "Error 13" opens. Country and opt-in are not processed,
			// and errors already queued above are not shown.
			print ("Under 13");
			WBIDManager.WB.b13YearsOld = false;
			print ("time now = " + System.DateTime.Now);
			// DateTime.Now.ToString() formats with the current culture.
			PlayerPrefs.SetString("Under13LoginTime", System.DateTime.Now.ToString());

			GetComponent<Windows>().OpenWindow("Error 13");
			return;
		}

		info.PrimaryLanguage = LanguageController.LC.GetLanguageId ();

		// Reads the label of the selected option; for example, value 3 gives the fourth option's
		// text. CountryManager maps that label to an ID, and an empty ID adds the country error.
		string nowCountry = countryDropDown.options [countryDropDown.value].text;

		info.CountryID = CountryManager.CM.GetCountryID (nowCountry);

		if (info.CountryID.Length == 0) {
			GeneralError.GE.AddError ("Please select a country");
		}

		//receivemail
		if(bReceiveEmails == false){
			// Recomputed here so OptIn is filled even when the email toggle was never clicked and
			// info.OptIn is still null.
			info.OptIn = "OptOut";
		} else if(bReceiveEmails == true){
			info.OptIn = "OptIn";
		}

		if(GeneralError.GE.bHasError == false){
			windows.OpenWindow ("Confirm Email");
		} else if(GeneralError.GE.bHasError == true){
			// "Error General" sends the user back to this target through
			// GeneralError.ReturnToLastWindow.
			GeneralError.GE.windowToReturnTo = "Join 1";
			GetComponent<Windows>().OpenWindow("Error General");
		}
	}

	/// <summary>
	/// Repeats FirstCheck's email and password checks for the "Confirm Email" screen; on errors the
	/// return target is that screen rather than "Join 1".
	/// </summary>
	public void SecondCheck(){
		print ("FirstCheck");
		GeneralError.GE.Reset ();

		WBIDManager.WB.email = info.WbEmail;

		//Is there an email entered?
		if(info.WbEmail.Length == 0){
			GeneralError.GE.AddError ("Please enter an Email Address");
		}

		//check if we have a good password?
		string checkPass = CheckPassword.CP.PasswordCheck (info.Password);
		if(checkPass != null){
			switch(checkPass){
			case "Too Short":
				print ("Password Needs to be 6 or more characters");
				GeneralError.GE.AddError ("Passwords need to be 6 or more characters");
				break;
			case "No Numbers":
				print ("Password needs to have at least 1 number");
				GeneralError.GE.AddError ("Password needs to have at least 1 number");
				break;
			case "No Letters":
				print ("Password needs to have at least 1 letter");
				GeneralError.GE.AddError ("Password needs to have at least 1 letter");
				break;
			case "":
				print ("Password is good!");
				break;
			}
		}


		//------------------------


		//Error or not?
		if(GeneralError.GE.bHasError == false){
			windows.OpenWindow ("Join 2");
		} else if(GeneralError.GE.bHasError == true){
			GeneralError.GE.windowToReturnTo = "Confirm Email";
			GetComponent<Windows>().OpenWindow("Error General");
		}
	}

	public void CheckCreateAccount(){
		print ("CheckCreateAccount");
		GeneralError.GE.Reset ();

		// Only the terms flag is checked at this last step; the other fields were validated on the
		// earlier screens.
		if (bAgreeToTerms == false) {
			GeneralError.GE.AddError ("You must accept the terms of service");
		}

		//Error or not?
		if(GeneralError.GE.bHasError == false){
			ServerLoading.SL.ShowLoading ();
			// The half-second delay lets frames draw the loader before SOAP.CreateAccount blocks
			// on its request. Invoke finds the method by its name string, so renaming the method
			// breaks this call.
			Invoke ("CreateAccountAfterDisplayingLoad", 0.5f);
		} else if(GeneralError.GE.bHasError == true){
			GeneralError.GE.windowToReturnTo = "Join 2";
			GetComponent<Windows>().OpenWindow("Error General");
		}
	}

	public void CreateAccountAfterDisplayingLoad(){
		SOAP.S.CreateAccount (info);
	}


	public void AccountCreatedSuccessfully(){
		// Runs through SOAP.dOnCreateAccount, before SOAP signs in with the same info.
		print ("AccountCreatedSuccessfully");

		AnalyticsManager.AM.SendEvent ("13+_true");

		// The completed badge IDs arrive as one string and go to ServerData in a coroutine;
		// CallbackTest receives the result and only logs it.
		string badges = BadgeManager.BM.GetAllCompletedBadgeIds ();
		//Grant the user all their completed badges

		StartCoroutine (ServerData.SD.GrantUserBadge(CallbackTest, badges));
	}


	void CallbackTest(BadgesData data){
		print ("testData = " + data);
	}
}
