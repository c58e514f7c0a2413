/*
 * Talks to the account service over SOAP, using hand-built XML envelopes sent through blocking
 * HttpWebRequest calls. Awake picks the dev or live endpoints and identifiers. CreateAccount posts
 * the sign-up data; on success it raises dOnCreateAccount and calls SignIn with the same info.
 * SignIn extracts a console ticket and passes it first to GetSubscription, which stores the
 * account number and raises dOnSignedIn, then to OptIn. Each call catches WebException, reads the
 * fault body through FaultBody and turns known fault phrases into GeneralError messages.
 */
using UnityEngine;
using System.IO;
using System.Net;
using System.Security;
using System.Xml;
using System.Xml.Serialization;

public class SOAP : MonoBehaviour {
	public static SOAP S;
	public delegate void DOnCreateAccount();
    /// <summary>
    /// Raised once the server confirms creation and before SignIn runs; CreateAccount subscribes to
    /// it in its Start.
    /// </summary>
    public DOnCreateAccount dOnCreateAccount;

	/// <summary>
	/// Raised by GetSubscription after the account number is stored and bLoggedIn is set.
	/// </summary>
	public DOnCreateAccount dOnSignedIn;

	public string WBID;
	public string title;
    /// <summary>
    /// Sent as uniqueId in every envelope; filled in Awake from the address Unity reports for this
    /// player.
    /// </summary>
    public string ClientIP;

    public string createAccountURL;
    public string signInURL;
    public string getSubscriptionURL;
    public string optInURL;

	public string WBIDAccountNumber;

	//Choose testing or live server:
	private string WBID_Live = "WBID";
	private string title_Live = "ford";

	private string WBID_Dev = "WBID";
	private string title_Dev = "sputnik";

    private string createAccountURL_Dev = "https://ams-dev.accounts.example/CLS/WbAccountManagement.asmx?wsdl";
    private string signInURL_Dev = "https://ams-dev.accounts.example/CLS/WbAuthentication.asmx?wsdl";
    private string getSubscriptionURL_Dev = "https://ams-dev.accounts.example/CLS/WbSubscriptionManagement.asmx?wsdl";
    private string optInURL_Dev = "https://ams-dev.accounts.example/CLS/OptIn.asmx?wsdl";

    private string createAccountURL_Live = "https://cls.accounts.example/CLS/WbAccountManagement.asmx?wsdl";
    private string signInURL_Live = "https://cls.accounts.example/CLS/WbAuthentication.asmx?wsdl";
    private string getSubscriptionURL_Live = "https://cls.accounts.example/CLS/WbSubscriptionManagement.asmx?wsdl";
    private string optInURL_Live = "https://cls.accounts.example/CLS/OptIn.asmx?wsdl";

	/// <summary>
	/// bTest together with a debug build signs in with testSignIn at Start. bLive chooses the live
	/// endpoints, but Awake forces it on in non-debug builds.
	/// </summary>
	public bool bTest = false;
	public bool bLive = false;
	public SignInInfo testInfo;
	public SignInInfo testSignIn;


	void Awake(){
		S = this;

		ClientIP = Network.player.ipAddress;
		//for testing webplayer locally through unity
		if(Debug.isDebugBuild == false){
			// Non-debug builds always get the live settings; in debug builds the inspector value
			// of bLive decides.
			bLive = true;
		}

		// Copies one set of identifiers and URLs into the public fields that every request reads,
		// so changing bLive after Awake has no effect.
		switch(bLive){
		case false:
			WBID = WBID_Dev;
			title = title_Dev;
			createAccountURL = createAccountURL_Dev;
			signInURL = signInURL_Dev;
			getSubscriptionURL = getSubscriptionURL_Dev;
			optInURL = optInURL_Dev;
			break;
		case true:
			WBID = WBID_Live;
			title = title_Live;
			createAccountURL = createAccountURL_Live;
			signInURL = signInURL_Live;
			getSubscriptionURL = getSubscriptionURL_Live;
			optInURL = optInURL_Live;
			break;
		}
	}


	void Start(){
		// Test sign-in needs both a debug build and bTest. Because Start runs after every Awake in
		// the scene, the endpoint fields are already chosen.
		if(Debug.isDebugBuild == true && bTest == true){
			SignIn (testSignIn);
		}
	}


	//Created a new account
	public void CreateAccount(SignInInfo info){
		// Blocks the calling thread at GetRequestStream and GetResponse until the server answers
		// or fails.
		print ("CreateAccount = " + info.WbEmail);
		try
		{
			HttpWebRequest request = CreateWebRequest(createAccountURL);

			XmlDocument soapEnvelopeXml = new XmlDocument();
			// Email, password and birth date pass through SecurityElement.Escape, which turns &,
			// <, >, quotes and apostrophes into entities so LoadXml can parse the envelope. The
			// email also serves as consoleId.
			soapEnvelopeXml.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8""?>
		<soapenv:Envelope xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:AMS=""http://www.ralratia.com/SE/AMS"">
	    <soapenv:Header/>
	    <soapenv:Body>
			<AMS:CreateAccount>
			<AMS:consoleTicket></AMS:consoleTicket> 
			<AMS:accountInfo>
				<AMS:WbEmail>" + SecurityElement.Escape(info.WbEmail) + "</AMS:WbEmail><AMS:Password>" + SecurityElement.Escape(info.Password) + "</AMS:Password><AMS:DateOfBirth>" + SecurityElement.Escape(info.DateOfBirth) + "</AMS:DateOfBirth><AMS:PrimaryLanguage>" + info.PrimaryLanguage + "</AMS:PrimaryLanguage><AMS:Country>" + info.CountryID + "</AMS:Country></AMS:accountInfo><AMS:realm>WBID</AMS:realm><AMS:consoleId>" + SecurityElement.Escape(info.WbEmail) + "</AMS:consoleId><AMS:title>" + title + "</AMS:title><AMS:uniqueId>" + ClientIP + "</AMS:uniqueId></AMS:CreateAccount></soapenv:Body></soapenv:Envelope>");

			// The body must be fully written and the stream closed before GetResponse sends the
			// request.
			using (Stream stream = request.GetRequestStream()) {
				soapEnvelopeXml.Save (stream);
			}

			using (WebResponse response = request.GetResponse ()) {
				using (StreamReader rd = new StreamReader (response.GetResponseStream ())) {
					string soapResult = rd.ReadToEnd ();
					print ("response = " + soapResult);
					// Success is recognized only by this element name appearing anywhere in the
					// response text.
					if (soapResult.Contains ("CreateAccountResponse")) {
						print ("Account Created!!");
						ServerLoading.SL.HideLoading ();

						// The event fires before SignIn, so listeners run while the new account is
						// not yet signed in.
						if (dOnCreateAccount != null) {
                            dOnCreateAccount();
						}
						// Signs in at once with the same email and password, which starts the
						// ticket, subscription and opt-in chain.
						SignIn (info);
					}
				}

			}
		}
		catch (WebException error) {
			// Every WebException is read through FaultBody, so the matching below depends on the
			// server returning a body.
			using (StreamReader sr = new StreamReader (FaultBody (error))) {
				string pageContent = sr.ReadToEnd ();
				print ("pageContent = " + pageContent);
				// Each known phrase is checked independently, so a body containing several phrases
				// adds several messages. They append to the list CheckCreateAccount reset, and all
				// of them return to "Join 1".
				if (pageContent.Contains ("AlreadyExistsException")) {
					ServerLoading.SL.HideLoading ();
					print ("There is already an WBID account with this email address");

					GeneralError.GE.AddError ("There is already an WBID account with this email address");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}

				if (pageContent.Contains ("The provided e-mail address was not in the expected format")) {
					ServerLoading.SL.HideLoading ();
					print ("The provided e-mail address was not in the expected format");

					GeneralError.GE.AddError ("The provided e-mail address was not in the expected format");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}

				// Phrases are matched as literal substrings, so any other wording in a fault body
				// adds no message here.
				if (pageContent.Contains ("An object of type 'Ralratia.Ams.WbAccounts.NewWbidAccountInfo' was not valid;")) {
					ServerLoading.SL.HideLoading ();
					print ("An object of type 'Ralratia.Ams.WbAccounts.NewWbidAccountInfo' was not valid;");

					GeneralError.GE.AddError ("An object of type 'Ralratia.Ams.WbAccounts.NewWbidAccountInfo' was not valid");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}

				if (pageContent.Contains ("An object of type 'ProductInformation' with key")) {
					ServerLoading.SL.HideLoading ();
					print ("An object of type 'ProductInformation' with key");

					GeneralError.GE.AddError ("An object of type 'ProductInformation' with key");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}

				if (pageContent.Contains ("Value cannot be null. Parameter name:")) {
					ServerLoading.SL.HideLoading ();
					print ("Value cannot be null. Parameter name:");

					GeneralError.GE.AddError ("Value cannot be null. Parameter name:");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}

				if (pageContent.Contains ("Server was unable to read request")) {
					ServerLoading.SL.HideLoading ();
					print ("Server was unable to read request");

					GeneralError.GE.AddError ("Server was unable to read request");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}

				// The error window opens after every caught WebException, whether or not a phrase
				// matched. With no response, FaultBody has already queued the exception message.
				GetComponent<Windows>().OpenWindow("Error General");
			}
		}
	}


	/// <summary>
	/// Authenticates with email and password; reached from CreateAccount after creation and from
	/// Start in test mode.
	/// </summary>
	public void SignIn(SignInInfo info){
		try {
			print ("SOAP SignIn");
			HttpWebRequest request = CreateWebRequest(signInURL);

			XmlDocument soapEnvelopeXml = new XmlDocument ();
			// realm and title come from the fields chosen in Awake; the email is sent as both
			// consoleId and wbEmail.
			soapEnvelopeXml.LoadXml (@"<?xml version=""1.0"" encoding=""utf-8""?>
		<soapenv:Envelope xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:AMS=""http://www.ralratia.com/SE/AMS"">
	    <soapenv:Header/>
	    <soapenv:Body>
			<AMS:AuthenticateWbid>
				<AMS:realm>" + WBID + "</AMS:realm><AMS:consoleId>" + SecurityElement.Escape(info.WbEmail) + "</AMS:consoleId><AMS:wbEmail>" + SecurityElement.Escape(info.WbEmail) + "</AMS:wbEmail><AMS:password>" + SecurityElement.Escape(info.Password) + "</AMS:password><AMS:title>" + title + "</AMS:title><AMS:uniqueId>" + ClientIP + "</AMS:uniqueId></AMS:AuthenticateWbid></soapenv:Body></soapenv:Envelope>");

			using (Stream stream = request.GetRequestStream ()) {
				print ("Save Stream");
				soapEnvelopeXml.Save (stream);
			}
			using (HttpWebResponse httpWebResponse = request.GetResponse () as HttpWebResponse) {
				print ("Status Code = " + httpWebResponse.StatusCode);
				using (StreamReader rd = new StreamReader (httpWebResponse.GetResponseStream ())) {
					string soapResult = rd.ReadToEnd ();
					string consoleTicket = "";
					print ("response = " + soapResult);

					if (soapResult.Contains ("AuthenticateWbidResult")) {
						print ("Signed In Successfully!!");
						ServerLoading.SL.HideLoading ();

						// ReadToFollowing moves to the first element with that name, and
						// ReadElementContentAsString returns its text. For example,
						// <AuthenticateWbidResult>abc</AuthenticateWbidResult> yields the ticket
						// "abc".
						using (XmlReader xmlReader = XmlReader.Create (new StringReader(soapResult))) {
							xmlReader.ReadToFollowing("AuthenticateWbidResult");
							consoleTicket = xmlReader.ReadElementContentAsString();
						}
						// GetSubscription finishes before OptIn starts, and both use the same
						// ticket. Each catches its own WebException, so a fault in the first does
						// not stop the second.
						GetSubscription (info, consoleTicket);
						OptIn (info, consoleTicket);
					}
				}
			}
		}
		catch (WebException error) {
			using (StreamReader sr = new StreamReader (FaultBody (error))) {
				string pageContent = sr.ReadToEnd ();
				print ("pageContent = " + pageContent);
				//Show an error window

				if(pageContent.Contains ("Authentication failure")){
					// Both phrases send the user back to "Join 1" with a message worded for the
					// user rather than the raw server text.
					print ("Authentication failure");
					ServerLoading.SL.HideLoading ();

					GeneralError.GE.AddError ("The provided username or password is incorrect");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}
				if(pageContent.Contains ("An object of type 'RealmedAccount' with key 'WBID")){
					print ("An object of type 'RealmedAccount' with key 'WBID");
					ServerLoading.SL.HideLoading ();

					GeneralError.GE.AddError ("The provided email is not associated with a WB account");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}
				// The error window opens for any caught fault, matched or not.
				GetComponent<Windows>().OpenWindow("Error General");

				// The loader is hidden on every caught fault here, even when no phrase matched.
				ServerLoading.SL.HideLoading ();
			}
		}
    }


	/// <summary>
	/// Needs the ticket from SignIn; its success sets the signed-in state shared through
	/// WBIDManager.
	/// </summary>
	public void GetSubscription(SignInInfo info, string consoleTicket){
		try 
		{
			print ("GetSubscription");
			//create WebRequest
			HttpWebRequest request = CreateWebRequest(getSubscriptionURL);

			XmlDocument soapEnvelopeXml = new XmlDocument();
			// The ticket is escaped the same way as the email before it is inserted.
			soapEnvelopeXml.LoadXml (@"<?xml version=""1.0"" encoding=""utf-8""?>
		<soapenv:Envelope xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:AMS=""http://www.ralratia.com/SE/AMS"">
	    <soapenv:Header/>
		<soapenv:Body>
	      <AMS:GetSubscriptionInformation>
			<AMS:consoleTicket>" + SecurityElement.Escape(consoleTicket) + "</AMS:consoleTicket><AMS:realm>" + WBID + "</AMS:realm><AMS:consoleId>" + SecurityElement.Escape(info.WbEmail) + "</AMS:consoleId><AMS:wbEmail>" + SecurityElement.Escape(info.WbEmail) + "</AMS:wbEmail><AMS:title>" + title + "</AMS:title><AMS:uniqueId>" + ClientIP + "</AMS:uniqueId></AMS:GetSubscriptionInformation></soapenv:Body></soapenv:Envelope>");

			using(Stream stream = request.GetRequestStream()){
				print ("Save Stream");
				soapEnvelopeXml.Save(stream);
			}

			using(HttpWebResponse httpWebResponse = request.GetResponse () as HttpWebResponse){
				print ("Status Code = " + httpWebResponse.StatusCode);
				using(StreamReader rd = new StreamReader(httpWebResponse.GetResponseStream())){
					string soapResult = rd.ReadToEnd ();
					print ("response = " + soapResult);

					// This check only logs; the account number below is read from the response
					// text either way.
					if(soapResult.Contains ("GetSubscriptionInformationResult")){
						print ("Get Subscription Success!!");
					}
					// Stores the text of the first AccountId element in WBIDManager, sets
					// bLoggedIn, then raises dOnSignedIn, so listeners already see the stored
					// number.
					using (XmlReader xmlReader = XmlReader.Create (new StringReader(soapResult))) {
						xmlReader.ReadToFollowing("AccountId");
						WBIDManager.WB.WBIDAccountNumber = xmlReader.ReadElementContentAsString();
						WBIDManager.WB.bLoggedIn = true;

						if (dOnSignedIn != null) {
                            dOnSignedIn();
						}
					}
				}
			}
		}
		catch (WebException error) {
			using (StreamReader sr = new StreamReader (FaultBody (error))) {
				string pageContent = sr.ReadToEnd ();
				print ("pageContent = " + pageContent);

				// Both ticket faults set "Join 1" as the window to come back to.
				if(pageContent.Contains ("The provided ticket was not valid")){
					print ("The provided ticket was not valid");
					ServerLoading.SL.HideLoading ();

					GeneralError.GE.AddError ("The provided ticket was not valid");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}
				if(pageContent.Contains ("The ticket does not match the provided username")){
					print ("The ticket does not match the provided username");
					ServerLoading.SL.HideLoading ();

					GeneralError.GE.AddError ("The ticket does not match the provided username");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}
				GetComponent<Windows>().OpenWindow("Error General");
			}
		}
	}


	/// <summary>
	/// Sends the mailing preference and demographic values for the account named by the ticket.
	/// This envelope uses the se prefix and its own namespace rather than AMS.
	/// </summary>
	public void OptIn(SignInInfo info, string consoleTicket){
		try 
		{
			print ("OptIn");
			HttpWebRequest request = CreateWebRequest(optInURL);

			XmlDocument soapEnvelopeXml = new XmlDocument();
			// info.OptIn is "OptIn" or "OptOut" as set by CreateAccount. Age and birth-date parts
			// are read from CheckAge's fields at the moment of the call, and the language comes
			// from LanguageController.
			soapEnvelopeXml.LoadXml (@"<?xml version=""1.0"" encoding=""utf-8""?>
		<soapenv:Envelope xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:se=""http://www.ralratia.com/SE"">
   <soapenv:Header/>
   <soapenv:Body>
      <se:SetOptIn>
         <se:consoleTicket>" + SecurityElement.Escape(consoleTicket) + "</se:consoleTicket><se:realm>" + WBID + "</se:realm><se:consoleId>" + SecurityElement.Escape(info.WbEmail) + "</se:consoleId><se:title>" + title + "</se:title><se:uniqueId>" + ClientIP + "</se:uniqueId><se:optInStatus>" + info.OptIn + "</se:optInStatus><se:demographic><se:Age>" + CheckAge.CA.iYearAge + "</se:Age><se:BirthMonth>" + CheckAge.CA.monthBorn + "</se:BirthMonth><se:BirthDay>" + CheckAge.CA.dayBorn + "</se:BirthDay><se:BirthYear>" + CheckAge.CA.yearBorn + "</se:BirthYear><se:CountryCode>US</se:CountryCode><se:LanguageCode>" + LanguageController.LC.GetLanguageId () + "</se:LanguageCode></se:demographic></se:SetOptIn></soapenv:Body></soapenv:Envelope>");

			using(Stream stream = request.GetRequestStream()){
				print ("Save Stream");
				soapEnvelopeXml.Save(stream);
			}

			using(HttpWebResponse httpWebResponse = request.GetResponse () as HttpWebResponse){
				print ("Status Code = " + httpWebResponse.StatusCode);
				using(StreamReader rd = new StreamReader(httpWebResponse.GetResponseStream())){
					string soapResult = rd.ReadToEnd ();
					print ("response = " + soapResult);

					// Success only logs; nothing else in this class changes after opt-in.
					if(soapResult.Contains ("SetOptInResult")){
						print ("Opt In Success!!");
					}
				}
			}
		}
		catch (WebException error) {
			using (StreamReader sr = new StreamReader (FaultBody (error))) {
				string pageContent = sr.ReadToEnd ();
				print ("pageContent = " + pageContent);

				// Each matched fault queues a message, sets "Join 1" as the return target and
				// hides the loader.
				if(pageContent.Contains ("The provided AMS ticket has expired")){
					print ("The provided AMS ticket has expired");
					ServerLoading.SL.HideLoading ();

					GeneralError.GE.AddError ("The provided AMS ticket has expired");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}

				if(pageContent.Contains ("The provided ticket was not valid")){
					print ("The provided ticket was not valid");
					ServerLoading.SL.HideLoading ();

					GeneralError.GE.AddError ("The provided ticket was not valid");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}

				if(pageContent.Contains ("Server was unable to read request")){
					print ("Server was unable to read request");
					ServerLoading.SL.HideLoading ();

					GeneralError.GE.AddError ("Server was unable to read request");
					GeneralError.GE.windowToReturnTo = "Join 1";
				}
			}
		}
	}


	/// <summary>
	/// The fault body of a failed call. With no response (offline, timed out) there is none: the
	/// loader is hidden, the error's own message is queued and the body is empty.
	/// </summary>
	Stream FaultBody(WebException error){
		// HttpWebRequest throws WebException for error statuses such as a SOAP fault returned with
		// HTTP 500, and keeps the server's body in Response.
		if (error.Response != null) {
			return error.Response.GetResponseStream ();
		}
		ServerLoading.SL.HideLoading ();
		GeneralError.GE.AddError (error.Message);
		GeneralError.GE.windowToReturnTo = "Join 1";
		// An empty stream makes the callers' readers return "", so none of their Contains checks
		// match and error.Message is the only message added.
		return new MemoryStream ();
	}


	/// <summary>
	/// Each SOAP call gets a fresh POST request with XML content and accept headers; the caller
	/// writes the envelope into it.
	/// </summary>
	public HttpWebRequest CreateWebRequest(string url){
		HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create (url);
		// The one-string Add overload splits at the colon, adding a header named SOAP with the
		// value Action.
		webrequest.Headers.Add ("SOAP:Action");
		webrequest.ContentType = "text/xml;charset=\"utf-8\"";
		webrequest.Accept = "text/xml";
		webrequest.Method = "POST";
		return webrequest;
	}
}
