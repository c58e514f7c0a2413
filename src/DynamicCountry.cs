/*
 * Looks up the device's country from a geolocation JSON service, keyed by the address Unity
 * reports for this player. It then selects that country in the dropdown and sets the opt-in
 * toggle. Start and GetCountry make the same request, but GetCountry also stores a callback that
 * SetCountry runs only for the US. SetCountry raises dOnGotCountry before it updates the UI.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DynamicCountry : MonoBehaviour {
	public delegate void OnRecievedCountryCode(string cc);
    public OnRecievedCountryCode dOnGotCountry;

	public static DynamicCountry DC;
	public Dropdown countryDropDown;
	public Toggle optInToggle;
	public string countryCode;
	public System.Action setCountryCallback;

	public CountryData geoData;

	private string url;

	void Awake(){
		DC = this;
	}

	IEnumerator Start(){
		string input = Network.player.ipAddress;
		url = "https://tools.keycdn.com/geo.json?host=" + input;
		print ("Start url = " + url);

		WWW www = new WWW(url);
		yield return www;

		// A null or empty body skips parsing, leaving the dropdown and toggle as they were.
		if (www.text != null) {
			print ("Start IPv6 result = " + www.text);
			if (www.text != string.Empty) {
				geoData = JsonUtility.FromJson<CountryData> (www.text);
				//results is the countrycode
				SetCountry (geoData.data.geo.country_code);
			}
		}
	}


	public IEnumerator GetCountry(System.Action callback){
		string input = Network.player.ipAddress;
		url = "https://tools.keycdn.com/geo.json?host=" + input;
		print ("GetCountry url = " + url);

		setCountryCallback = callback;

		WWW www = new WWW(url);
		yield return www;

		if (www.text != null) {
			print ("GetCountry IPv6 result = " + www.text);
			if (www.text != string.Empty) {
				geoData = JsonUtility.FromJson<CountryData> (www.text);
				SetCountry (geoData.data.geo.country_code);
			}
		}
	}

	//If the country is the US, then check the toggle
	public void SetCountry(string results){
		countryCode = results;
		if (dOnGotCountry != null) {
            dOnGotCountry(countryCode);
		}

		// ToUpper makes the comparison case-blind, so "us" also checks the toggle. Any other code
		// unchecks it and skips the stored callback.
		if(countryCode.ToUpper() == "US"){
			optInToggle.isOn = true;
			if(setCountryCallback != null){
				setCountryCallback ();
			}
		} else {
			optInToggle.isOn = false;
		}

		int countryIndex = CountryManager.CM.GetCountryIndex (countryCode);
		print ("countryIndex = " + countryIndex);
		countryDropDown.value = countryIndex;
		CountryManager.CM.SetCurrentCountry ();
	}
}
