/*
 * Runs the start program through Harness and drives it with scripted steps such as taps, typing,
 * date picks and waits. Each test then checks the text Harness.Screen renders, the action log in
 * StandIn.Records, or fields of singletons such as WBIDManager.WB and GeneralError.GE. The first
 * group follows what a user does: sharing and links behind the age gate, creating an account,
 * country from IP, the alert and the language. The second group covers the rules underneath:
 * password checks, the 13th-birthday boundary, server faults, country lookups, the six-message
 * error cap and the age gate's memory. Every test calls Harness.Boot first, sometimes with
 * settings such as --ip, --language or --data, and some boot again to compare settings.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Share, age gate, account, country from IP, alert and language.</summary>
public class AccountShareTests
{
	// The device prints dates as the invariant culture does, unless a test says otherwise.
	public AccountShareTests() { CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; }

	/// <summary>
	/// Gives the birth date of someone who turns the given age today, shifted by days. For example,
	/// Birthday(13, 1) is a date whose 13th birthday falls tomorrow, so that person is still 12.
	/// The custom yyyy-MM-dd pattern has no culture-dependent separators, so the string looks the
	/// same under any CurrentCulture.
	/// </summary>
	static string Birthday(int years, int days = 0) { return DateTime.UtcNow.Date.AddYears(-years).AddDays(days).ToString("yyyy-MM-dd"); }

	/// <summary>
	/// The steps for the first page of the Join form, ending with Next. The date is typed into its
	/// field rather than picked, unlike the account test, which uses Pick Date.
	/// </summary>
	static string[] Join1(string email, string password, string birth)
	{
		return new[] { "tap Join", "type Email " + email, "type Password " + password, "type Date of Birth " + birth, "tap Next" };
	}

	static StandInService.LocalService.Account Account(string email)
	{
		lock (App.service.Accounts) return App.service.Accounts.TryGetValue(email, out var a) ? a : null;
	}

	// ---- what a user does ----

	[Fact]
	public void SharePackScreenshotBehindTheGate()
	{
		Harness.Boot();
		Harness.Run("tap Packs", "tap Fun Packs", "tap Bart Simpson", "wait 10", "tap Share Pack");
		Assert.Contains("How old are you?", Harness.Screen());
		Assert.DoesNotContain(StandIn.Records, r => r.StartsWith("share sheet"));
		// Age 13 passes the gate. The share that was held back then goes ahead: it writes
		// myImage.png under persistentDataPath, records the share sheet with that path and the
		// wish-list-style message, and the Sharer banner appears.
		Harness.Run("tap Choose Age", "tap Age 13", "tap Submit");
		string path = Path.Combine(Application.persistentDataPath, "myImage.png");
		Assert.Contains("share sheet: " + path + " Help expand my LEGO Dimensions collection!", StandIn.Records);
		Assert.True(File.Exists(path));
		string screen = Harness.Screen();
		Assert.Contains("Badge Name: \"Sharer\"", screen);
		Assert.DoesNotContain("How old are you?", screen);
	}

	[Fact]
	public void LinkOpensOnlyAfterTheAgeGate()
	{
		Harness.Boot();
		Harness.Run("tap Help", "tap Privacy Policy");
		Assert.Contains("How old are you?", Harness.Screen());
		Assert.DoesNotContain(StandIn.Records, r => r.StartsWith("open URL"));
		Harness.Run("tap Choose Age", "tap Age 13", "tap Submit");
		Assert.Contains("open URL: https://www.example.com/privacy", StandIn.Records);
		Assert.DoesNotContain("How old are you?", Harness.Screen());
	}

	[Fact]
	public void CreateAccountSignsInOptsInAndGrantsBadges()
	{
		Harness.Boot();
		// Push Fan is the only badge this test earns, and it is earned before any account exists.
		// The single id 6 expected on the new account therefore stands for it.
		Harness.Run("tap Push Notifications", "wait 4");
		// With United States picked, the Emails box starts ticked, as the country test below
		// shows. Toggling it here unticks it, so the account is expected to store OptOut.
		Harness.Run("tap Join", "type Email fan@example.com", "type Password brick42", "tap Pick Date", "date 2000-01-02",
			"pick Country United States", "toggle Emails", "tap Next");
		Assert.Contains("Confirm Email Field: [field: fan@example.com]", Harness.Screen());
		Harness.Run("tap Confirm", "toggle Terms", "tap Create Account", "wait 2");
		var account = Account("fan@example.com");
		Assert.NotNull(account);
		Assert.Equal("2000-01-02", account.DateOfBirth);
		Assert.Equal("US", account.Country);
		Assert.Equal("ford", account.Title);
		Assert.Equal("OptOut", account.OptIn);
		Assert.True(WBIDManager.WB.bLoggedIn);
		Assert.Equal(account.AccountId, WBIDManager.WB.WBIDAccountNumber);
		lock (App.service.Accounts) Assert.Equal(new[] { "6" }, account.Badges);
		Assert.Contains("analytics: 13+_true {}", StandIn.Records);
	}

	[Fact]
	public void CountryFromIpSetsDropdownOptInAndMinimumAge()
	{
		Harness.Boot("--ip", "2.16.0.1");
		Harness.Run("tap Join");
		string screen = Harness.Screen();
		Assert.Contains("Country: [France v]", screen);
		Assert.Contains("Emails: [ ]", screen);
		Harness.Run(Join1("ado@example.com", "brick42", Birthday(14)));
		Assert.Contains("Too Young: \"Sorry, you are not old enough\"", Harness.Screen());

		// The US poster button keeps its date check: the date has passed, so it stays hidden.
		Harness.Boot();
		Assert.DoesNotContain("[Poster]", Harness.Screen());
		Harness.Run("tap Join");
		Assert.Contains("Country: [United States v]", Harness.Screen());
		Assert.Contains("Emails: [x]", Harness.Screen());
	}

	[Fact]
	public void AlertShowsTheLanguagesMessageAndLink()
	{
		Harness.Boot("--language", "French");
		Assert.Contains("Alert Text: \"Les nouveaux packs sont disponibles !\"", Harness.Screen());
		// The Website link is held behind the age gate. Age 16 passes, and the link then opens in
		// the booted language.
		Harness.Run("tap Website", "tap Choose Age", "tap Age 16", "tap Submit");
		Assert.Contains("open URL: https://www.example.com/news/fr", StandIn.Records);
	}

	[Fact]
	public void LanguageTranslatesErrorsAndReachesTheAccount()
	{
		Harness.Boot("--language", "French");
		// Both the empty email and the three-letter password add a message, and both are shown in
		// French with no English left on screen. OK closes the window before the retry with valid
		// values.
		Harness.Run(Join1("", "abc", ""));
		string screen = Harness.Screen();
		Assert.Contains("- Saisis une adresse e-mail", screen);
		Assert.Contains("- Le mot de passe doit contenir au moins 6 caractères", screen);
		Assert.DoesNotContain("Please enter an Email Address", screen);
		Harness.Run("tap OK");
		Harness.Run(Join1("amie@example.com", "brique42", "2000-01-02"));
		Harness.Run("tap Confirm", "toggle Terms", "tap Create Account", "wait 2");
		// The booted language is stored twice on the account: once as its language and once as the
		// language of its email opt-in.
		Assert.Equal("fr", Account("amie@example.com").Language);
		Assert.Equal("fr", Account("amie@example.com").OptInLanguage);

		// Table rows by key and by Translation number follow the language; a key not in the table shows as given.
		Assert.Contains("Fun Packs: [Packs Héros]", Harness.Run("tap Packs", "show"));
		Harness.Run("tap Fun Packs");
		Assert.Contains("\"Les Simpson Héros\"", Harness.Screen());
		Harness.Run("tap Bart Simpson");
		screen = Harness.Screen();
		Assert.Contains("AJOUTER À LA COLLECTION", screen);
		Assert.Contains("\"Skateboard\"", screen);
		Assert.Contains("Question: \"Quel âge as-tu ?\"", Harness.Run("tap Help", "tap Privacy Policy", "show"));
	}

	// ---- the rules underneath ----

	[Fact]
	public void PasswordFailuresShowTheirMessagesAndOkReturnsToJoin1()
	{
		Harness.Boot();
		// Each password breaks exactly one rule: too short, no digit, or no letter. Screen prints
		// a line break inside a text as " | ". The single error "- message\n" therefore shows as
		// "- message | " followed by the closing quote, which also proves it is the only message.
		foreach ((string password, string message) in new[] { ("ab1", "Passwords need to be 6 or more characters"),
			("abcdef", "Password needs to have at least 1 number"), ("123456", "Password needs to have at least 1 letter") })
		{
			Harness.Run(Join1("fan@example.com", password, "2000-01-02"));
			Assert.Contains("Errors: \"- " + message + " | \"", Harness.Screen());
			Harness.Run("tap OK");
			// Seeing the Next button again shows that OK returns to the first Join page.
			Assert.Contains("Next: [Next]", Harness.Screen());
		}
		// Confirm Email checks again what is typed there.
		Harness.Run(Join1("fan@example.com", "brick42", "2000-01-02"));
		// The password typed on the Confirm page is checked again, so a short one there fails even
		// though page one accepted brick42.
		Harness.Run("type Confirm Password Field ab1", "tap Confirm");
		Assert.Contains("Errors: \"- Passwords need to be 6 or more characters | \"", Harness.Screen());
	}

	[Fact]
	public void AgeCheckPassesOnThe13thBirthdayAndFailsTheDayBefore()
	{
		Harness.Boot();
		Assert.True(CheckAge.CA.AgeCheck(Birthday(13)));
		// Here the 13th birthday is tomorrow, so the age is 12. iYearAge keeps that value from
		// this last call.
		Assert.False(CheckAge.CA.AgeCheck(Birthday(13, 1)));
		Assert.Equal(12, CheckAge.CA.iYearAge);

		// A device that prints the day first gives the same answers.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// Birthday still formats yyyy-MM-dd under de-DE, so only the program's own date handling
		// sees the new culture and must read these strings the same way.
		Assert.True(CheckAge.CA.AgeCheck(Birthday(13)));
		Assert.False(CheckAge.CA.AgeCheck(Birthday(13, 1)));
	}

	[Fact]
	public void ServerFaultsReachTheErrorWindow()
	{
		Harness.Boot();
		lock (App.service.Accounts)
			App.service.Accounts["taken@example.com"] = new StandInService.LocalService.Account { Email = "taken@example.com", Password = "brick42", AccountId = "1" };
		Harness.Run(Join1("taken@example.com", "brick42", "2000-01-02"));
		Harness.Run("tap Confirm", "toggle Terms", "tap Create Account", "wait 2");
		Assert.Contains("- There is already an WBID account with this email address", Harness.Screen());
		Harness.Run("tap OK");
		Assert.Contains("Next: [Next]", Harness.Screen());

		// Reset empties the list, so the three direct calls below add their messages in call
		// order, one "- ...\n" line each. The assertion right after, with no wait, expects all
		// three already present, and none of the calls signs in.
		GeneralError.GE.Reset();
		SOAP.S.CreateAccount(new SignInInfo { WbEmail = "no-at-sign", Password = "brick42", DateOfBirth = "2000-01-02" });
		SOAP.S.SignIn(new SignInInfo { WbEmail = "taken@example.com", Password = "wrong1" });
		SOAP.S.SignIn(new SignInInfo { WbEmail = "nobody@example.com", Password = "brick42" });
		Assert.Equal("- The provided e-mail address was not in the expected format\n- The provided username or password is incorrect\n"
			+ "- The provided email is not associated with a WB account\n", GeneralError.GE.errorList.text);
		Assert.False(WBIDManager.WB.bLoggedIn);

		// With no answer from the service (nothing listens) its error shows and the loader hides.
		GeneralError.GE.Reset();
		// Port 1 on the loopback address has nothing listening, so both account creation and
		// sign-in fail with a refused connection.
		SOAP.S.createAccountURL = SOAP.S.signInURL = "http://127.0.0.1:1/CLS/WbAuthentication.asmx?wsdl";
		// The form still holds the taken address and a ticked Terms box from the first attempt.
		// Terms is not toggled again, since that would untick it. OK closes the window, and Next,
		// Confirm and Create Account resend the form to the dead address.
		Harness.Run("tap OK", "tap Next", "tap Confirm", "tap Create Account", "wait 1");
		string screen = Harness.Screen();
		Assert.Contains("Errors: \"- Connection refused", screen);
		Assert.DoesNotContain("Creating your account", screen);
		GeneralError.GE.Reset();
		SOAP.S.SignIn(new SignInInfo { WbEmail = "taken@example.com", Password = "brick42" });
		Assert.StartsWith("- Connection refused", GeneralError.GE.errorList.text);
	}

	[Fact]
	public void UnknownCountryMissesAndAsksForACountry()
	{
		Harness.Boot("--ip", "10.0.0.1");
		// An unknown country name gives an empty id, and an unknown code falls back to index 0.
		Assert.Equal(string.Empty, CountryManager.CM.GetCountryID("Atlantis"));
		Assert.Equal(0, CountryManager.CM.GetCountryIndex("zz"));
		// A private address gives no country, so the Join form asks for one, and the Emails box
		// stays unticked after OK.
		Harness.Run(Join1("fan@example.com", "brick42", "2000-01-02"));
		string screen = Harness.Screen();
		Assert.Contains("- Please select a country", screen);
		Assert.Contains("Emails: [ ]", Harness.Run("tap OK", "show"));
	}

	[Fact]
	public void ErrorWindowKeepsSixMessages()
	{
		Harness.Boot();
		GeneralError.GE.Reset();
		// Seven errors are added but only the first six stay: error 7 is dropped rather than
		// pushing out error 1.
		for (int i = 1; i <= 7; i++) GeneralError.GE.AddError("error " + i);
		Assert.Equal(6, GeneralError.GE.errors.Count);
		Assert.Equal(string.Concat(Enumerable.Range(1, 6).Select(i => "- error " + i + "\n")), GeneralError.GE.errorList.text);
	}

	[Fact]
	public void AgeGateDeniesAt12AndKeepsDenying()
	{
		Harness.Boot();
		Harness.Run("tap Help", "tap Privacy Policy", "tap Choose Age", "tap Age 12", "tap Submit");
		Assert.Contains("Denied: \"Ask a parent before leaving the app\"", Harness.Screen());
		// After a denial, the next gated link goes straight to the denial without asking the age
		// again, and no URL opens.
		Harness.Run("tap Close Gate", "tap Terms of Use");
		string screen = Harness.Screen();
		Assert.Contains("Denied: \"Ask a parent before leaving the app\"", screen);
		Assert.DoesNotContain("How old are you?", screen);
		Assert.DoesNotContain(StandIn.Records, r => r.StartsWith("open URL"));
	}

	[Fact]
	public void SwitchingShareListsTwiceComesBackAndSharesTheListShown()
	{
		// A fresh folder for each run means the collection starts empty. Passing the same folder
		// to both boots shows that the added pack outlives a reboot.
		string data = Path.Combine(Path.GetTempPath(), "pack-tests", Path.GetRandomFileName());
		Harness.Boot("--data", data);
		Harness.Run("tap Packs", "tap Fun Packs", "tap Bart Simpson", "tap Add to Collection");
		Harness.Boot("--data", data);
		Harness.Run("tap My Collection", "tap Share", "tap Choose Age", "tap Age 13", "tap Submit");
		// Tiles are named by pack number, and a tile's goOn object is active when that pack is in
		// the list being shown. 71211 is expected to be the pack added before the reboot.
		Func<string, bool> inList = number => GameObject.Find(number).GetComponent<PackShare>().goOn.activeSelf;
		Assert.Contains("Share Title: \"MY COLLECTION\"", Harness.Screen());
		Assert.True(inList("71211"));
		Assert.False(inList("71201"));
		string screen = Harness.Run("tap Switch", "show");
		Assert.Contains("Share Title: \"MY WISH LIST\"", screen);
		Assert.Contains("Share Background: [image wishlist background]", screen);
		Assert.False(inList("71211"));
		// Each tile hears the switch once, however often the share screen has shown.
		Assert.Equal(StandIn.AllObjects(false).Count(g => g.GetComponent<PackShare>() != null), Share.S.dOnSwitchShareType.GetInvocationList().Length);
		Harness.Run("tap Share Screen");
		// The wish list shares with "Help expand my ..." and the collection with "Check out my
		// ...". Each share goes out with the message of the list shown at that moment.
		Assert.Contains(StandIn.Records, r => r.EndsWith("myImage.png Help expand my LEGO Dimensions collection!"));
		Harness.Run("tap Switch");
		Assert.Contains("Share Title: \"MY COLLECTION\"", Harness.Screen());
		Assert.True(inList("71211"));
		Harness.Run("tap Share Screen");
		Assert.Contains(StandIn.Records, r => r.EndsWith("myImage.png Check out my LEGO Dimensions collection!"));
	}

	[Fact]
	public void MissingScreenshotSharesNothingAndRestoresTheButtons()
	{
		Harness.Boot();
		// Both buttons are hidden by hand, as a capture would leave them. AfterScreenShot must
		// turn both back on without opening the share sheet.
		Share.S.goShareScreenButton.SetActive(false);
		Share.S.goBackButton.SetActive(false);
		Share.S.AfterScreenShot();
		Assert.DoesNotContain(StandIn.Records, r => r.StartsWith("share sheet"));
		Assert.True(Share.S.goShareScreenButton.activeSelf);
		Assert.True(Share.S.goBackButton.activeSelf);
	}

	[Fact]
	public void DutchAlertHasNoLinkSoTheGateOpensNothing()
	{
		Harness.Boot("--language", "Dutch");
		Assert.Contains("Alert Text: \"Er zijn nieuwe pakketten!\"", Harness.Screen());
		// The Dutch alert carries no link. Passing the gate closes it and opens nothing.
		Harness.Run("tap Website", "tap Choose Age", "tap Age 16", "tap Submit");
		Assert.DoesNotContain(StandIn.Records, r => r.StartsWith("open URL"));
		Assert.DoesNotContain("How old are you?", Harness.Screen());
	}
}
